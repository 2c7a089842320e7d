<%@ Page Language="C#" CodeFile="play.aspx.cs" Inherits="play" %>
<html>
<head runat="server"></head>
<body><embed src="<%=t2 %>" width="640" height="480"><br><%=t1 %></body>
</html>

<%@ Page Language="C#" CodeFile="down.aspx.cs" Inherits="down" %>
<html>
<head runat="server"><script src="thunder.js"></script></head>
<body><%=t1 %></body>
</html>

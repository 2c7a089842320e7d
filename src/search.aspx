<%@ Page Language="C#" CodeFile="search.aspx.cs" Inherits="search" %>
<html>
<head><title>搜索</title></head>
<body>
<form method="get" action="search.aspx">
<input name="key"> <select name="type"><option value="">关键字</option><option value="m">影片名称</option><option value="z">拼音</option></select> <input type="submit" value="搜索">
</form>
</body>
</html>

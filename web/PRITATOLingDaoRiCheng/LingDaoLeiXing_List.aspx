<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoLeiXing_List" %>
<html>
<head><meta charset="utf-8"><title>领导类型</title></head>
<body>
<h3>领导类型</h3>
<form method="post">
<input type="button" value="新增" onclick="OpenEdit('LingDaoLeiXing_Edit.aspx')">
<!-- #include file="List.inc" -->
</form>
</body>
</html>

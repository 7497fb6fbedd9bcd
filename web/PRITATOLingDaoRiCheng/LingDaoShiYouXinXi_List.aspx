<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoShiYouXinXi_List" %>
<html>
<head><meta charset="utf-8"><title>事由</title></head>
<body>
<h3>事由</h3>
<form method="post">
<input type="button" value="新增" onclick="OpenEdit('LingDaoShiYouXinXi_Edit.aspx')">
<!-- #include file="List.inc" -->
</form>
</body>
</html>

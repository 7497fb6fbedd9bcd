<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoRiChengQuanXianJueSe_List" %>
<html>
<head><meta charset="utf-8"><title>权限角色</title></head>
<body>
<h3><%=ConvertToHTML(strNav)%>：权限角色</h3>
<% if (strCommandResult!="") { %><p>错误：<%=ConvertToHTML(strCommandResult)%></p><% } %>
<form method="post">
<%-- 门户的机构目录选择器所在处：填写“目录标识:名称”，多个以逗号分隔 --%>
添加 <input name="AddValue" size="40" title="目录标识:名称,目录标识:名称">
<input type="button" value="添加" onclick="this.form.CommandType.value='add';this.form.submit()">
<!-- #include file="List.inc" -->
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoRiChengManagerList" %>
<html>
<head><meta charset="utf-8"><title>我的日程</title></head>
<body>
<h3><%=ConvertToHTML(strNav)%>：我的日程</h3>
<% if (strCommandResult!="") { %><p>错误：<%=ConvertToHTML(strCommandResult)%></p><% } %>
<form method="post">
开始 <input name="txtFindStarTime" value="<%=ConvertToHTML(strStarTime)%>">
结束 <input name="txtFindEndTime" value="<%=ConvertToHTML(strEndTime)%>">
主题 <input name="txtBiaoTi" value="<%=ConvertToHTML(strBiaoTi)%>">
<input type="button" value="查询" onclick="Go(1)">
<input type="button" value="新增" onclick="OpenEdit('LingDaoRiChengXinXi_Edit.aspx?LingDaoLeiXing=<%=Server.UrlEncode(strLingDaoLeiXing)%>')">
<!-- #include file="List.inc" -->
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoShiYouXinXi_Edit" %>
<html>
<head><meta charset="utf-8"><title>事由</title></head>
<body>
<h3>事由</h3>
<% if (strCommandResult=="1") { %><p>保存成功！</p><% } else if (strCommandResult=="2") { %><p>删除成功！</p><% } else { %>
<form method="post">
<input type="hidden" name="HangBiaoShi" value="<%=ConvertToHTML(strHangBiaoShi)%>">
<input type="hidden" name="FuWuQiBiaoShi" value="<%=ConvertToHTML(strCurFuWuQiBiaoShi)%>">
<input type="hidden" name="CommandType" value="">
名称 <input name="txtMingCheng" value="<%=ConvertToHTML(strMingCheng)%>"><br>
次序 <input name="txtCiXu" value="<%=ConvertToHTML(strCiXu)%>"><br>
<input type="button" value="保存" onclick="this.form.CommandType.value='save';this.form.submit()">
<% if (strHangBiaoShi!="") { %><input type="button" value="删除" onclick="if(confirm('删除？')){this.form.CommandType.value='delete';this.form.submit()}"><% } %>
</form>
<% } %>
<a href="LingDaoShiYouXinXi_List.aspx?FuWuQiBiaoShi=<%=Server.UrlEncode(strCurFuWuQiBiaoShi)%>">返回列表</a>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoRiChengShowList" %>
<html>
<head><meta charset="utf-8"><title>领导日程</title></head>
<body>
<h3><%=ConvertToHTML(strNav)%>：<%=strSunday%> 至 <%=strSaturday%></h3>
<form method="post">
<input type="hidden" name="hidCurSunDay" value="<%=strSunday%>">
<input type="hidden" name="hidDayNum" value="">
<input type="hidden" name="hidEndDay" value="<%=strSaturday%>">
开始 <input name="txtFindStarTime"> 结束 <input name="txtFindEndTime">
主题 <input name="txtBiaoTi" value="<%=ConvertToHTML(strBiaoTi)%>">
<% if (strLingDaoLeiXing=="1") { %>
部门 <select name="DWBiaoShi"><option value="-1">全部</option><%=strDeptHtml%></select>
<% } else { %>
领导 <select name="RenYuanBiaoShi"><option value="-1">全部</option><%=strRenYuanHtml%></select>
方式 <select name="SelFangShi"><option value="0">周表</option><option value="1"<%=strXianShiFangShi=="1" ? " selected" : ""%>>列表</option></select>
<% } %>
<input type="submit" value="查询">
<input type="button" value="上一周" onclick="this.form.hidDayNum.value='-7';this.form.submit()">
<input type="button" value="下一周" onclick="this.form.hidDayNum.value='7';this.form.submit()">
</form>
<%=strRiChengListHtml%>
</body>
</html>

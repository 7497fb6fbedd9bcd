<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.LingDaoRiChengXinXi_Edit" %>
<html>
<head><meta charset="utf-8"><title>领导日程</title>
<script>
function SelLingDao(objForm)
{
	var strUrl="SelLingDao.aspx?LingDaoLeiXing="+objForm.LingDaoLeiXing.value+"&FuWuQiBiaoShi="+encodeURIComponent(objForm.FuWuQiBiaoShi.value);
	if (objForm.LingDaoLeiXing.value=="1") strUrl+="&DWBiaoShi="+objForm.selDept.value;
	window.open(strUrl);
}
function Submit(objForm,strCommand,strZhuangTai)
{
	objForm.CommandType.value=strCommand;
	objForm.ZhuangTai.value=strZhuangTai;
	objForm.submit();
}
</script>
</head>
<body>
<h3><%=ConvertToHTML(strNav)%><%=strNav==null || strNav==""?"":"："%>领导日程</h3>
<% if (strCommandResult=="1") { %><p>保存成功！</p><% } else if (strCommandResult=="2") { %><p>删除成功！</p><% } else { %>
<form method="post">
<input type="hidden" name="HangBiaoShi" value="<%=ConvertToHTML(strHangBiaoShi)%>">
<input type="hidden" name="LingDaoLeiXing" value="<%=ConvertToHTML(strLingDaoLeiXing)%>">
<input type="hidden" name="FuWuQiBiaoShi" value="<%=ConvertToHTML(strCurFuWuQiBiaoShi)%>">
<input type="hidden" name="Nav" value="<%=ConvertToHTML(strNav)%>">
<input type="hidden" name="CommandType" value="">
<input type="hidden" name="ZhuangTai" value="0">
<% if (strLingDaoLeiXing=="1") { %>部门 <select name="selDept"><%=strDeptHtml%></select><br><% } else { %><input type="hidden" name="selDept" value="-1"><% } %>
领导 <input type="hidden" name="txtRenYuanBiaoShi" value="<%=ConvertToHTML(strRenYuanBiaoShis)%>">
<input name="txtMingCheng" readonly value="<%=ConvertToHTML(strLingDaoMingChengs)%>"> <input type="button" value="选择" onclick="SelLingDao(this.form)"><br>
开始时间 <input name="txtKaiShiShiJian" value="<%=ConvertToHTML(strKaiShiShiJian)%>" placeholder="yyyy-MM-dd HH:mm">
结束时间 <input name="txtJieShuShiJian" value="<%=ConvertToHTML(strJieShuShiJian)%>" placeholder="yyyy-MM-dd HH:mm"><br>
事由 <%=strShiYouHtml%><br>
主题 <input name="txtNeiRong" value="<%=ConvertToHTML(strNeiRong)%>"><br>
地点 <input name="txtDiDian" value="<%=ConvertToHTML(strDiDian)%>"><br>
描述 <input name="txtMiaoShu" value="<%=ConvertToHTML(strMiaoShu)%>"><br>
次序 <input name="txtCiXu" value="<%=ConvertToHTML(strCiXu)%>"><br>
<%-- 门户的查看对象选择器所在处：填写目录标识，多个以逗号分隔 --%>
可查看者 <select name="CaoZuoDuiXiangLeiXing">
	<option value="0"<%=strCaoZuoDuiXiangLeiXing=="0" ? " selected" : ""%>>单位</option>
	<option value="1"<%=strCaoZuoDuiXiangLeiXing=="1" ? " selected" : ""%>>组别</option>
	<option value="2"<%=strCaoZuoDuiXiangLeiXing=="2" || strCaoZuoDuiXiangLeiXing=="" ? " selected" : ""%>>人员</option>
</select>
<input name="HidChaKang" value="<%=ConvertToHTML(strHidChaKang)%>"> <%=ConvertToHTML(strChaKang)%><br>
<input type="button" value="保存" onclick="Submit(this.form,'save','0')">
<input type="button" value="发布" onclick="Submit(this.form,'save','1')">
<% if (strHangBiaoShi!="") { %><input type="button" value="删除" onclick="if(confirm('删除？')) Submit(this.form,'delete','0')"><% } %>
</form>
<% } %>
<a href="LingDaoRiChengManagerList.aspx?LingDaoLeiXing=<%=Server.UrlEncode(strLingDaoLeiXing)%>&amp;FuWuQiBiaoShi=<%=Server.UrlEncode(strCurFuWuQiBiaoShi)%>">返回列表</a>
</body>
</html>

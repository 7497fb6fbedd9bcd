<%@ Page Language="C#" %>
<%-- 替身：代替门户的登录页与菜单，生成时复制为 web/default.aspx。只记下用户标识与姓名，不核对密码与机构目录。 --%>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		long lngUserBiaoShi;
		if (Request.HttpMethod=="POST" && long.TryParse(Request.Form["txtUserBiaoShi"],out lngUserBiaoShi))
		{
			Session["Cache:UserBiaoShi"]=lngUserBiaoShi.ToString();
			Session["Cache:UserName"]=Request.Form["txtUserName"];
		}
	}
</script>
<html>
<head><meta charset="utf-8"><title>门户（替身）</title></head>
<body>
<form method="post" action="/default.aspx">
	用户标识 <input name="txtUserBiaoShi"> 姓名 <input name="txtUserName"> <input type="submit" value="登录">
</form>
<% if (Session["Cache:UserBiaoShi"]!=null) { %>
<p>当前用户：<%=Server.HtmlEncode(Session["Cache:UserBiaoShi"]+" "+Session["Cache:UserName"])%></p>
<ul>
	<li><a href="/PRITATOLingDaoRiCheng/LingDaoLeiXing_List.aspx">领导类型</a></li>
	<li><a href="/PRITATOLingDaoRiCheng/LingDaoShiYouXinXi_List.aspx">事由</a></li>
	<li><a href="/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx?LingDaoLeiXing=1&amp;RiChengJiLuLeiXing=0">部门</a></li>
	<li><a href="/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx?LingDaoLeiXing=0&amp;RiChengJiLuLeiXing=1">领导（类型0）</a></li>
	<li><a href="/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx?LingDaoLeiXing=2&amp;RiChengJiLuLeiXing=1">领导（类型2）</a></li>
<% for (int intLeiXing=0;intLeiXing<3;intLeiXing++) { %>
	<li>领导类型<%=intLeiXing%>：<a href="/PRITATOLingDaoRiCheng/LingDaoRiChengManagerList.aspx?LingDaoLeiXing=<%=intLeiXing%>">我的日程</a>
		<a href="/PRITATOLingDaoRiCheng/LingDaoRiChengShowList.aspx?LingDaoLeiXing=<%=intLeiXing%>">周视图</a></li>
<% } %>
</ul>
<%-- 替身：代替门户的树控件，载入 XMLTreeDept.aspx 的部门与其下三项，点击时执行节点的 method --%>
<div id="divTree"></div>
<script>
function on_click(strType,strUrl)
{
	window.open(strUrl);
}
var objRequest=new XMLHttpRequest();
objRequest.onload=function()
{
	var arrDept=objRequest.responseXML ? objRequest.responseXML.documentElement.childNodes : [];
	var strHtml="";
	for (var i=0;i<arrDept.length;i++)
	{
		strHtml+="<div>"+arrDept[i].getAttribute("text").replace(/&/g,"&amp;").replace(/</g,"&lt;");
		for (var j=0;j<arrDept[i].childNodes.length;j++)
		{
			var objChild=arrDept[i].childNodes[j];
			strHtml+=" <a href=\"javascript:"+objChild.getAttribute("method").replace(/"/g,"&quot;")+"\">"+objChild.getAttribute("text")+"</a>";
		}
		strHtml+="</div>";
	}
	document.getElementById("divTree").innerHTML=strHtml;
};
objRequest.open("GET","/PRITATOLingDaoRiCheng/XMLTreeDept.aspx?LingDaoLeiXing=1");
objRequest.send();
</script>
<% } %>
</body>
</html>

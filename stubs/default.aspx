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
</ul>
<% } %>
</body>
</html>

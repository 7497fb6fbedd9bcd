<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.SelLingDao" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<html>
<head><meta charset="utf-8"><title>选择领导</title>
<script>
// 选中节点的 ID 为“标识:名称”：标识与名称分别以逗号连接，写回打开本窗口的页面
function SelectOK()
{
	var arrIds=[],arrNames=[];
	var arrBoxes=document.getElementsByTagName("input");
	for (var i=0;i<arrBoxes.length;i++)
	{
		if (arrBoxes[i].type=="checkbox" && arrBoxes[i].checked)
		{
			var intPos=arrBoxes[i].value.indexOf(":");
			arrIds.push(arrBoxes[i].value.substring(0,intPos));
			arrNames.push(arrBoxes[i].value.substring(intPos+1));
		}
	}
	window.opener.document.getElementsByName("txtRenYuanBiaoShi")[0].value=arrIds.join(",");
	window.opener.document.getElementsByName("txtMingCheng")[0].value=arrNames.join(",");
	window.close();
}
</script>
</head>
<body>
<iewc:TreeView id="TreeViewInfo" runat="server" />
<input type="button" value="确定" onclick="SelectOK()">
</body>
</html>

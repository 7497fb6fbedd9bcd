// 列表页的脚本：翻页、按表头排序、删除选中的行、打开编辑页
function Go(intPage)
{
	var objForm=document.forms[0];
	objForm.curpage.value=intPage;
	objForm.submit();
}
function SortList(strColumn)
{
	var objForm=document.forms[0];
	var blnAsc=(objForm.ordercolumn.value==strColumn && objForm.ordertype.value.replace(/\s/g,"").toUpperCase()=="ASC");
	objForm.ordertype.value=(blnAsc ? "DESC" : "ASC");
	objForm.ordercolumn.value=strColumn;
	objForm.submit();
}
function DeleteChecked()
{
	var objForm=document.forms[0];
	var arrChecked=[];
	var arrBoxes=document.getElementsByName("chkHangBiaoShi");
	for (var i=0;i<arrBoxes.length;i++)
	{
		if (arrBoxes[i].checked) arrChecked.push(arrBoxes[i].value);
	}
	if (arrChecked.length==0 || !confirm("删除选中的记录？")) return;
	objForm.hidDelHangBiaoShis.value=arrChecked.join(",");
	objForm.CommandType.value="delete";
	objForm.submit();
}
function OpenEdit(strUrl)
{
	window.open(strUrl+(strUrl.indexOf("?")<0 ? "?" : "&")+"FuWuQiBiaoShi="+encodeURIComponent(document.forms[0].FuWuQiBiaoShi.value));
}

/*
 * Lists LDRC_RiChengXinXi schedules through CWebList, shows the state as a word and adds the row's
 * LingDaoLeiXing to each edit link.
 */
using System.Data;
using System.Web;

namespace PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng
{
	/// <summary>
	/// 领导日程列表
	/// </summary>
	public class CLingDaoRiChengXinXiList : CWebList
	{
		public CLingDaoRiChengXinXiList(HttpContext Context,string FuWuQiBiaoShi)
			: base(Context,FuWuQiBiaoShi,"LDRC_RiChengXinXi",new string[]{"RiChengZhuTi","KaiShiShiJian","JieShiShiJian","DiDian","JiLuZhuangTai"},new string[]{"主题","开始时间","结束时间","地点","状态"},"LingDaoRiChengXinXi_Edit.aspx")
		{
		}

		protected override string GetCellText(DataRow rowData,string strColumn)
		{
			// Only "1" gives "发布"; 0, empty and any other value show "保存".
			if (strColumn=="JiLuZhuangTai")
			{
				return (rowData[strColumn].ToString()=="1" ? "发布" : "保存");
			}
			return base.GetCellText(rowData,strColumn);
		}

		protected override string GetEditUrl(DataRow rowData)
		{
			// The base URL already has a query string, so the type is appended with &.
			return base.GetEditUrl(rowData)+"&LingDaoLeiXing="+rowData["LingDaoLeiXing"].ToString();
		}
	}
}

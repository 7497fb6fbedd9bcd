/*
 * Lists LDRC_ShiYouJiChuXinXi rows, ten per page, with the first cell linking to
 * LingDaoShiYouXinXi_Edit.aspx.
 */
using System.Web;

namespace PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng
{
	/// <summary>
	/// 事由列表
	/// </summary>
	public class CLingDaoShiYouList : CWebList
	{
		public CLingDaoShiYouList(HttpContext Context,string FuWuQiBiaoShi)
			: base(Context,FuWuQiBiaoShi,"LDRC_ShiYouJiChuXinXi",new string[]{"MingCheng","CiXu"},new string[]{"名称","次序"},"LingDaoShiYouXinXi_Edit.aspx")
		{
		}
	}
}

/*
 * Lists LDRC_LingDaoLeiXingMiaoShuXinXi rows, ten per page, with the first cell linking to
 * LingDaoLeiXing_Edit.aspx.
 */
using System.Web;

namespace PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng
{
	/// <summary>
	/// 领导类型列表
	/// </summary>
	public class CLingDaoLeiXingList : CWebList
	{
		public CLingDaoLeiXingList(HttpContext Context,string FuWuQiBiaoShi)
			: base(Context,FuWuQiBiaoShi,"LDRC_LingDaoLeiXingMiaoShuXinXi",new string[]{"LingDaoLeiXing","MiaoShu","CiXu"},new string[]{"类型代码","描述","次序"},"LingDaoLeiXing_Edit.aspx")
		{
		}
	}
}

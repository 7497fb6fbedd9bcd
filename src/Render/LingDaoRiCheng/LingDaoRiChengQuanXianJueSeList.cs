/*
 * Lists LDRC_QuanXianJueSe rows; with the empty edit page, the first cell stays plain text.
 */
using System.Web;

namespace PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng
{
	/// <summary>
	/// 权限角色列表（没有编辑页）
	/// </summary>
	public class LingDaoRiChengQuanXianJueSeList : CWebList
	{
		public LingDaoRiChengQuanXianJueSeList(HttpContext Context,string FuWuQiBiaoShi)
			: base(Context,FuWuQiBiaoShi,"LDRC_QuanXianJueSe",new string[]{"MingCheng","RenYuanBiaoShi","CiXu"},new string[]{"名称","目录标识","次序"},"")
		{
		}
	}
}

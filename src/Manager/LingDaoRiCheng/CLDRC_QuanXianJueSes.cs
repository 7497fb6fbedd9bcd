/*
 * Reads LDRC_QuanXianJueSe rows through SelectDataSet; an empty column list or order falls back to
 * all columns in HangBiaoShi order.
 */
using System.Data;
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 权限角色（LDRC_QuanXianJueSe）的集合
	/// </summary>
	public class CLDRC_QuanXianJueSes : CDBBase
	{
		public CLDRC_QuanXianJueSes(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi)
		{
		}

		/// <summary>
		/// 按条件取全部列
		/// </summary>
		public DataSet GetDataSet(string strWhere)
		{
			return SelectDataSet("LDRC_QuanXianJueSe","",strWhere,"");
		}

		/// <summary>
		/// 按条件取指定的列，按 strOrderBy 排序
		/// </summary>
		public DataSet GetDataSet(string strCols,string strWhere,string strOrderBy)
		{
			return SelectDataSet("LDRC_QuanXianJueSe",strCols,strWhere,strOrderBy);
		}
	}
}

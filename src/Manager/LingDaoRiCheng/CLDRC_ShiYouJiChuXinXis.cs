/*
 * Reads LDRC_ShiYouJiChuXinXi rows that match a where clause, with all columns, ordered by CiXu
 * and then HangBiaoShi.
 */
using System.Data;
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 事由基础信息（LDRC_ShiYouJiChuXinXi）的集合
	/// </summary>
	public class CLDRC_ShiYouJiChuXinXis : CDBBase
	{
		public CLDRC_ShiYouJiChuXinXis(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi)
		{
		}

		/// <summary>
		/// 按条件取事由，按次序排列
		/// </summary>
		public DataSet GetDataSet(string strWhere)
		{
			return SelectDataSet("LDRC_ShiYouJiChuXinXi","",strWhere,"CiXu,HangBiaoShi");
		}
	}
}

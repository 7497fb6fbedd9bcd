/*
 * Reads LDRC_RiChengChaKanShouQuan rows that match a where clause, with all columns, ordered by
 * CiXu and then HangBiaoShi.
 */
using System.Data;
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 日程查看授权（LDRC_RiChengChaKanShouQuan）的集合
	/// </summary>
	public class CLDRC_RiChengChaKanShouQuans : CDBBase
	{
		public CLDRC_RiChengChaKanShouQuans(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi)
		{
		}

		/// <summary>
		/// 按条件取查看授权，按次序排列
		/// </summary>
		public DataSet GetDataSet(string strWhere)
		{
			return SelectDataSet("LDRC_RiChengChaKanShouQuan","",strWhere,"CiXu,HangBiaoShi");
		}
	}
}

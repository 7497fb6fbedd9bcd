/*
 * Maps a LDRC_RiChengChaKanShouQuan row through CDBRecord. Rows can be saved and removed by
 * schedule key, but this class offers no way to open one.
 */
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 日程查看授权（LDRC_RiChengChaKanShouQuan）的一行
	/// </summary>
	public class CLDRC_RiChengChaKanShouQuan : CDBRecord
	{
		public long CaoZuoDuiXiangBiaoShi;
		public long CaoZuoDuiXiangLeiXing;	//0：单位，1：组别，2：人员
		public long RiChengBiaoShi;
		public long SheZhiRenBiaoShi;
		public long CiXu;
		public string SheZhiRenMingCheng;
		public string SheZhiShiJian;

		public CLDRC_RiChengChaKanShouQuan(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi,"LDRC_RiChengChaKanShouQuan",false)
		{
		}

		/// <summary>
		/// 删除一条日程的全部查看授权
		/// </summary>
		public string DeleteDataByRiChengBiaoShi(string RiChengBiaoShi)
		{
			// Takes a comma list of keys; any item that does not parse returns the error and
			// deletes nothing.
			return DeleteRows("RiChengBiaoShi",RiChengBiaoShi);
		}
	}
}

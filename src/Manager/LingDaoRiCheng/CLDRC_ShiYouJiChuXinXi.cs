/*
 * Maps a LDRC_ShiYouJiChuXinXi row through CDBEntity; each insert also copies the new HangBiaoShi
 * into BiaoShi.
 */
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 事由基础信息（LDRC_ShiYouJiChuXinXi）的一行
	/// </summary>
	public class CLDRC_ShiYouJiChuXinXi : CDBEntity
	{
		public long HangBiaoShi;
		public long CiXu;
		public string MingCheng;

		public CLDRC_ShiYouJiChuXinXi(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi,"LDRC_ShiYouJiChuXinXi",true)
		{
		}
	}
}

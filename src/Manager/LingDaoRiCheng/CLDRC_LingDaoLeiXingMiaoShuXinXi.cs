/*
 * Maps a LDRC_LingDaoLeiXingMiaoShuXinXi row through CDBEntity; HangBiaoShi receives the new key
 * after each insert.
 */
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 领导类型描述信息（LDRC_LingDaoLeiXingMiaoShuXinXi）的一行
	/// </summary>
	public class CLDRC_LingDaoLeiXingMiaoShuXinXi : CDBEntity
	{
		public long HangBiaoShi;
		public long LingDaoLeiXing;
		public long CiXu;
		public string MiaoShu;

		public CLDRC_LingDaoLeiXingMiaoShuXinXi(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi,"LDRC_LingDaoLeiXingMiaoShuXinXi",false)
		{
		}
	}
}

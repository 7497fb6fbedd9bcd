/*
 * Maps a LDRC_RiChengXinXi schedule row through CDBEntity. The week views compare KaiShiShiJian
 * and JieShiShiJian as text and cut the time at character 11, so both must begin with a yyyy-MM-dd
 * date and a space.
 */
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 领导日程信息（LDRC_RiChengXinXi）的一行
	/// </summary>
	public class CLDRC_RiChengXinXi : CDBEntity
	{
		public long HangBiaoShi;
		public long RenYuanBiaoShi;
		public long LingDaoLeiXing;
		public long ShiYouBiaoShi;
		public long CiXu;
		public long QuanXianDanWeiBiaoShi;
		public long JiLuZhuangTai;		//0：保存，1：发布
		public long SheZhiRenBiaoShi;
		public string ShenPiRen;
		public string KaiShiShiJian;
		public string JieShiShiJian;
		public string RiChengZhuTi;
		public string DiDian;
		public string MiaoShu;
		public string FaBuShiJian;
		public string SheZhiRenMingCheng;
		public string SheZhiShiJian;

		public CLDRC_RiChengXinXi(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi,"LDRC_RiChengXinXi",false)
		{
		}
	}
}

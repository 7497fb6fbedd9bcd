/*
 * Maps a LDRC_QuanXianJueSe row through CDBRecord with the BiaoShi copy on, so each insert sets
 * BiaoShi to the new key; with no HangBiaoShi field here, that key stays internal.
 */
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng
{
	/// <summary>
	/// 权限角色（LDRC_QuanXianJueSe）的一行
	/// </summary>
	public class CLDRC_QuanXianJueSe : CDBRecord
	{
		public long JiLuLeiXing;		//0：部门，1：领导，2：值班人员，3：秘书
		public long LingDaoLeiXing;
		public long RenYuanBiaoShi;
		public long SuoShuQuanXianBiaoShi;
		public long CiXu;
		public string MingCheng;

		public CLDRC_QuanXianJueSe(string FuWuQiBiaoShi) : base(FuWuQiBiaoShi,"LDRC_QuanXianJueSe",true)
		{
		}

		/// <summary>
		/// 删除逗号分隔的多行
		/// </summary>
		public string DeleteDatas(string HangBiaoShis)
		{
			return DeleteRows("HangBiaoShi",HangBiaoShis);
		}
	}
}

/*
 * Lists schedule entries for the signed-in user, with bulk delete, date-range, title and
 * leader-type filters, paging and sorting. Page_Load copies request values into the public fields
 * and runs DeleteRecords when CommandType is delete. It then clears the command and calls
 * ShowWebList, so a delete is already reflected in the list drawn in the same request. ShowWebList
 * appends conditions to the list object's WhereSQL and sets its order and page. It then copies the
 * rendered HTML, the extra info and the page count back into the fields the markup reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
	/// <summary>
	/// 领导日程管理列表页。
	/// </summary>
	public class LingDaoRiChengManagerList : Public.Page
	{
		public string strHtmlInfo="";
		public string strMoreInfo="";
		public int intCurPage=1;
		public int intPageCount=0;
		public string strOrderColumn="";
		public string strOrderType=" ASC ";
		public string strCurFuWuQiBiaoShi="";
		public string strHangBiaoShi="";
		public string strCommandType="";
		public string strCommandResult="";
		public string strDelHangBiaoShis="";
		public string strJiLuLeiXing="";
		public string strLingDaoLeiXing="";
		public string strNav="";
		public string strGetValue="";
		public string strQuanXianShouShuBiaoShi="";
		public string strUserBiaoShi="";
		public string strStarTime="";
		public string strEndTime="";
		public string strBiaoTi="";
		public string strJueSeType="";
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			strUserBiaoShi=UserBiaoShi;
			strCurFuWuQiBiaoShi=GetRequestValue("FuWuQiBiaoShi");
			if (strCurFuWuQiBiaoShi==null||strCurFuWuQiBiaoShi==""){
				strCurFuWuQiBiaoShi="PRITATO_PuTongYingYong";
			}
			strNav=GetRequestValue("Nav");
			if (strNav==null || strNav==""){
				strNav="领导日程";
			}
			strHangBiaoShi=GetRequestValue("HangBiaoShi");
			strCommandType=GetRequestValue("CommandType");
			strJiLuLeiXing=GetRequestValue("RiChengJiLuLeiXing");
			strLingDaoLeiXing=GetRequestValue("LingDaoLeiXing");
			strGetValue=GetRequestValue("AddValue");
			strJueSeType=GetRequestValue("JueSeType");
			// QuanXianShouShuBiaoShi is taken from the request only when LingDaoLeiXing is exactly
			// "1"; any other value, including "", stores "-1".
			if (strLingDaoLeiXing=="1")
			{
				strQuanXianShouShuBiaoShi=GetRequestValue("QuanXianShouShuBiaoShi");
			}
			else
			{
				strQuanXianShouShuBiaoShi="-1";
			}
			// GetRequestValue returns "" rather than null, so ToLower can always be called here.
			switch (strCommandType.ToLower())
			{
				case "delete":
					strCommandResult=DeleteRecords();
					break;
				default:
					break;
			}
			// The command is cleared after dispatch, so the public field holds "" by the time the
			// markup reads it.
			strCommandType="";

			ShowWebList();
		}
		private void ShowWebList()
		{
			CLingDaoRiChengXinXiList objLingDaoRiChengXinXiList=new CLingDaoRiChengXinXiList(this.Context,strCurFuWuQiBiaoShi);
			// " Where 1=1" lets every later filter be appended uniformly as " and ...", whichever
			// of them are present.
			objLingDaoRiChengXinXiList.ComListData.WhereSQL=objLingDaoRiChengXinXiList.ComListData.WhereSQL+" Where 1=1";
			strStarTime=GetRequestValue("txtFindStarTime");
			strEndTime=GetRequestValue("txtFindEndTime");
			// The range filter applies only when both dates are given, and single quotes are
			// doubled before the values are embedded. With a range [S,E], an entry matches if it
			// lies wholly inside it, or if its span covers S, or if its span covers E. For
			// example, an entry running from before S to after S matches through the second
			// clause.
			if (strStarTime!=null && strStarTime!="" && strEndTime!=null && strEndTime!="")
			{
				string strSqlStarTime=strStarTime.Replace("'","''");
				string strSqlEndTime=strEndTime.Replace("'","''");
				objLingDaoRiChengXinXiList.ComListData.WhereSQL=objLingDaoRiChengXinXiList.ComListData.WhereSQL+" and ( (KaiShiShiJian>='"+strSqlStarTime+"' and JieShiShiJian<='"+strSqlEndTime+"') or ( KaiShiShiJian<='"+strSqlStarTime+"' and JieShiShiJian>='"+strSqlStarTime+"') or ( KaiShiShiJian<='"+strSqlEndTime+"' and JieShiShiJian>='"+strSqlEndTime+"'))";
			}
			strBiaoTi=GetRequestValue("txtBiaoTi");
			if (strBiaoTi!=null && strBiaoTi!="")
			{
				objLingDaoRiChengXinXiList.ComListData.WhereSQL=objLingDaoRiChengXinXiList.ComListData.WhereSQL+" and RiChengZhuTi like '%"+strBiaoTi.Replace("'","''")+"%'";
			}
			// curpage is read only from the posted form, not from the query string, and a
			// non-numeric value makes Convert.ToInt32 throw.
			if (Request.Form.Get("curpage")!=null && Request.Form.Get("curpage")!=""){
				intCurPage=Convert.ToInt32(Request.Form.Get("curpage"));
			}
			if (Request.Form.Get("ordercolumn")!=null && Request.Form.Get("ordercolumn")!="")
			{
				strOrderColumn=Request.Form.Get("ordercolumn");
			}
			if (Request.Form.Get("ordertype")!=null && Request.Form.Get("ordertype")!="")
			{
				strOrderType=Request.Form.Get("ordertype");
			}
			// The sort is applied only when IsSafeOrderBy accepts it; otherwise OrderbySQL keeps
			// the list object's own value. The default " ASC " passes because IsSafeOrderBy trims
			// the direction.
			if (strOrderColumn!="" && strOrderType!="" && IsSafeOrderBy(strOrderColumn,strOrderType)) 
			{
				objLingDaoRiChengXinXiList.ComListData.OrderbySQL=" order by "+strOrderColumn+" "+strOrderType;
			}
			if (strLingDaoLeiXing!=null && strLingDaoLeiXing!="")
			{
				long lngLingDaoLeiXing;
				// A leader type that doesn't parse becomes -1, so only a number is ever embedded
				// here.
				if (!long.TryParse(strLingDaoLeiXing,out lngLingDaoLeiXing)) lngLingDaoLeiXing=-1;
				objLingDaoRiChengXinXiList.ComListData.WhereSQL=objLingDaoRiChengXinXiList.ComListData.WhereSQL+" and   LingDaoLeiXing="+lngLingDaoLeiXing.ToString();
			}
			if (strUserBiaoShi!=null && strUserBiaoShi!="")
			{
				// Limits rows to those where the user is either the leader or the one who set the
				// entry, the same ownership rule that DeleteRecords applies through
				// IsOtherUsersRiCheng.
				objLingDaoRiChengXinXiList.ComListData.WhereSQL=objLingDaoRiChengXinXiList.ComListData.WhereSQL+" and  (RenYuanBiaoShi="+strUserBiaoShi+" or SheZhiRenBiaoShi="+strUserBiaoShi+")";
			}
			objLingDaoRiChengXinXiList.ComListData.CurPage=intCurPage;
			// PrintWebList fills strHtmlInfo and returns an error string. An error is written to
			// the response, but the page still renders with whatever the list produced.
			string strErrInfo=objLingDaoRiChengXinXiList.PrintWebList(ref strHtmlInfo);
			objLingDaoRiChengXinXiList.GetMoreInfo(ref strMoreInfo);
			if (strErrInfo!="")
			{
				Response.Write(strErrInfo);
			}
			if (strMoreInfo=="")
			{
				strMoreInfo="当前没有记录！";
			}
			intPageCount=objLingDaoRiChengXinXiList.ComListData.PageCount;
			objLingDaoRiChengXinXiList=null;
		}
		/// <summary>
		/// Checks each comma-separated id from hidDelHangBiaoShis with IsOtherUsersRiCheng. It
		/// returns a refusal message at the first row that belongs to someone else, and in that
		/// case nothing is deleted. Only when every checked id passes is the whole original string
		/// handed to DeleteDatas.
		/// </summary>
		private string DeleteRecords()
		{
			string strErrInfo="";
			CLDRC_RiChengXinXi objLDRC_RiChengXinXi=new CLDRC_RiChengXinXi(strCurFuWuQiBiaoShi);
            
			strDelHangBiaoShis=GetRequestValue("hidDelHangBiaoShis");
			// GetRequestValue yields "" when the field is absent, so in that case nothing is
			// deleted and "" is returned.
			if (strDelHangBiaoShis!="")
			{
				//与列表相同，只能删除本人的日程
				foreach (string strDelHangBiaoShi in strDelHangBiaoShis.Split(','))
				{
					long lngDelHangBiaoShi;
					if (long.TryParse(strDelHangBiaoShi.Trim(),out lngDelHangBiaoShi) && IsOtherUsersRiCheng(objLDRC_RiChengXinXi,lngDelHangBiaoShi))
					{
						return "只能删除本人的日程！";
					}
				}
				strErrInfo=objLDRC_RiChengXinXi.DeleteDatas(strDelHangBiaoShis);
			}
			return strErrInfo;
		
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

/*
 * Lists CLDRC_ShiYouJiChuXinXi records through CLingDaoShiYouList, with paging, sorting and bulk
 * delete. Page_Load resolves the server key and runs DeleteRecords when CommandType is delete. It
 * then always draws the list, so deleted rows are already absent from the listing returned in the
 * same request. Unlike the schedule list page, no filter conditions are appended to WhereSQL.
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
	/// 领导事由信息列表页。
	/// </summary>
	public class LingDaoShiYouXinXi_List : Public.Page
	{
		public string strHtmlInfo="";
		public string strMoreInfo="";
		public int intCurPage=1;
		public int intPageCount=0;
		public string strOrderColumn="";
		public string strOrderType=" ASC ";
		public string strCurFuWuQiBiaoShi="";
		public string strHangBiaoShi="";
		public string strJiLuLeiXing="";
		public string strCommandType="";
		public string strCommandResult="";
		public string strDelHangBiaoShis="";
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			strCurFuWuQiBiaoShi=GetRequestValue("FuWuQiBiaoShi");
			if (strCurFuWuQiBiaoShi==null||strCurFuWuQiBiaoShi==""){
				strCurFuWuQiBiaoShi="PRITATO_PuTongYingYong";
			}
			strHangBiaoShi=GetRequestValue("HangBiaoShi");
			strJiLuLeiXing=GetRequestValue("JiLuLeiXing");
			strCommandType=GetRequestValue("CommandType");
			switch (strCommandType.ToLower())
			{
				case "delete":
					strCommandResult=DeleteRecords();
					break;
				default:
					break;
			}
			strCommandType="";

			ShowWebList();
		}
		private void ShowWebList()
		{
			CLingDaoShiYouList objLingDaoShiYouList=new CLingDaoShiYouList(this.Context,strCurFuWuQiBiaoShi);
			if (Request.Form.Get("curpage")!=null && Request.Form.Get("curpage")!=""){
				// Paging and sort values come only from the posted form, and a non-numeric curpage
				// throws in Convert.ToInt32.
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
			// The column and direction are embedded only after IsSafeOrderBy accepts them: the
			// column may hold only letters, digits, '_' and '.', and the direction must be ASC or
			// DESC.
			if (strOrderColumn!="" && strOrderType!="" && IsSafeOrderBy(strOrderColumn,strOrderType)) 
			{
				objLingDaoShiYouList.ComListData.OrderbySQL=" order by "+strOrderColumn+" "+strOrderType;
			}
			objLingDaoShiYouList.ComListData.CurPage=intCurPage;
			string strErrInfo=objLingDaoShiYouList.PrintWebList(ref strHtmlInfo);
			// GetMoreInfo fills strMoreInfo, and an empty result is replaced below with a
			// no-records message for the markup.
			objLingDaoShiYouList.GetMoreInfo(ref strMoreInfo);
			if (strErrInfo!="")
			{
				Response.Write(strErrInfo);
			}
			if (strMoreInfo=="")
			{
				strMoreInfo="当前没有记录！";
			}
			intPageCount=objLingDaoShiYouList.ComListData.PageCount;
			objLingDaoShiYouList=null;
		}
		private string DeleteRecords()
		{
			string strErrInfo="";
			CLDRC_ShiYouJiChuXinXi objLDRC_JiChuXinXi=new CLDRC_ShiYouJiChuXinXi(strCurFuWuQiBiaoShi);
            
			strDelHangBiaoShis=GetRequestValue("hidDelHangBiaoShis");
			// The comma-separated ids from hidDelHangBiaoShis are passed whole to DeleteDatas. An
			// absent field deletes nothing and returns "".
			if (strDelHangBiaoShis!="")
			{
				strErrInfo=objLDRC_JiChuXinXi.DeleteDatas(strDelHangBiaoShis);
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

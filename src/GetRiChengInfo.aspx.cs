/*
 * Writes one schedule record as a small HTML fragment and then ends the response. The server key
 * falls back to PRITATO_PuTongYingYong when it is absent. The row id in HangBiaoShi is opened
 * through CLDRC_RiChengXinXi, and each field is HTML-encoded before it is appended, including the
 * person's name looked up through CDBBase. When the id is empty or OpenData returns a non-empty
 * error string, only an error message is written.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;

namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
	/// <summary>
	/// 输出单条日程信息的页面。
	/// </summary>
	public class GetRiChengInfo : Public.Page
	{
		public string strXianXiNeiRong="";
		public string strHangBiaoShi="";
		public string strFuWuQiBiaoShi="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			strFuWuQiBiaoShi=GetRequestValue("FuWuQiBiaoShi");
			if (strFuWuQiBiaoShi==null||strFuWuQiBiaoShi==""){
				strFuWuQiBiaoShi="PRITATO_PuTongYingYong";
			}
			strHangBiaoShi=GetRequestValue("HangBiaoShi");
			CLDRC_RiChengXinXi objRiChengXinXi=new CLDRC_RiChengXinXi(strFuWuQiBiaoShi);
			Manager.Base.CDBBase objDBBase=new Manager.Base.CDBBase(strFuWuQiBiaoShi);
			// The && order matters: Convert.ToInt64 runs only on a non-empty id, so an empty id
			// reaches the else branch, while a non-numeric id throws a FormatException here
			// instead.
			if (strHangBiaoShi!=null && strHangBiaoShi!="" && objRiChengXinXi.OpenData(Convert.ToInt64(strHangBiaoShi))=="")
			{
				strXianXiNeiRong=strXianXiNeiRong+"<b>姓名：</b>"+HttpUtility.HtmlEncode(objDBBase.GetRenYuanMingCheng(objRiChengXinXi.RenYuanBiaoShi.ToString(),2,false))+"<br>";
				strXianXiNeiRong=strXianXiNeiRong+"<b>内容</b>："+HttpUtility.HtmlEncode(objRiChengXinXi.RiChengZhuTi)+"<br>";
				strXianXiNeiRong=strXianXiNeiRong+"<b>时间描述</b>："+"从"+HttpUtility.HtmlEncode(objRiChengXinXi.KaiShiShiJian)+"至"+HttpUtility.HtmlEncode(objRiChengXinXi.JieShiShiJian)+"<br>";
				strXianXiNeiRong=strXianXiNeiRong+"<b>发布时间</b>："+HttpUtility.HtmlEncode(objRiChengXinXi.FaBuShiJian)+"<br>";
				strXianXiNeiRong=strXianXiNeiRong+"<b>地点</b>："+HttpUtility.HtmlEncode(objRiChengXinXi.DiDian)+"<br>";
				Response.Write(strXianXiNeiRong);
				// Response.End stops the page here, so none of the .aspx markup is rendered after
				// the fragment.
				Response.End();
			}
			else
			{
				Response.Write("获取数据出错！");
				Response.End();
			}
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

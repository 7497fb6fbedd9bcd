/*
 * Edits one CLDRC_ShiYouJiChuXinXi record. Page_Load reads HangBiaoShi, txtMingCheng and txtCiXu
 * into fields, then chooses by CommandType: it saves, or deletes, or by default loads the stored
 * record into those fields for the form. strCommandResult reports 1 after a save and 2 after a
 * delete. It is reset to 0 whenever the chosen step returns a non-empty error, and that error is
 * written to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
	/// <summary>
	/// 领导事由信息编辑页。
	/// </summary>
	public class LingDaoShiYouXinXi_Edit : Public.Page
	{
		public string strCurFuWuQiBiaoShi="";
		public string strHangBiaoShi="";
		public string strBiaoShi="";
		public string strMingCheng="";
		public string strCiXu="";
		public string strCommandType="";
		public string strCommandResult="0";		//0是未执行，1是完成保存，2是完成删除
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			strCurFuWuQiBiaoShi=GetRequestValue("FuWuQiBiaoShi");
			if (strCurFuWuQiBiaoShi==null||strCurFuWuQiBiaoShi==""){
				strCurFuWuQiBiaoShi="PRITATO_PuTongYingYong";
			}
			strCommandType=GetRequestValue("CommandType");
			// Request values are read before the dispatch. On save they are the posted edits; on
			// the default load, OpenData overwrites them with the stored values.
			GetRequestData();
			string strErrInfo="";
			switch (strCommandType.ToLower())
			{
				case "save":
					strErrInfo=SaveData();
					strCommandResult="1";
					break;
				case "delete":
					strErrInfo=DeleteData(strHangBiaoShi);
					strCommandResult="2";
					break;
				default:
					strErrInfo=OpenData();
					break;
			}


            
			strCommandType="";
			if (strErrInfo!="")
			{
				Response.Write("错误:"+strErrInfo);
				strCommandResult="0";
			}

		}



		public void GetRequestData()
		{
			strHangBiaoShi=GetRequestValue("HangBiaoShi");
			strMingCheng=GetRequestValue("txtMingCheng");
			strCiXu=GetRequestValue("txtCiXu");
		}

		private string OpenData()
		{
			string strErrInfo="";
			try
			{			
				CLDRC_ShiYouJiChuXinXi objLDRC_JiChuXinXi=new CLDRC_ShiYouJiChuXinXi(strCurFuWuQiBiaoShi);
				// With no id there is nothing to open, and the fields keep their request values.
				if (strHangBiaoShi!="")
				{
					// Convert.ToInt64 throws on a non-numeric id, and the catch below turns that
					// into the returned message.
					strErrInfo=objLDRC_JiChuXinXi.OpenData(Convert.ToInt64(strHangBiaoShi));
					if (strErrInfo=="")
					{
						strHangBiaoShi=objLDRC_JiChuXinXi.HangBiaoShi.ToString();
						strMingCheng=objLDRC_JiChuXinXi.MingCheng;
						strCiXu=objLDRC_JiChuXinXi.CiXu.ToString();
					}
				}
			}
			catch(Exception err)
			{
				strErrInfo=err.Message;
			}
			return strErrInfo;
		}
		private string SaveData()
		{
			string strErrInfo="";
			try
			{			
				CLDRC_ShiYouJiChuXinXi objLDRC_JiChuXinXi=new CLDRC_ShiYouJiChuXinXi(strCurFuWuQiBiaoShi);
				// A given id means the existing row is opened and updated; no id means NewData
				// starts a new row.
				if (strHangBiaoShi!="")
				{
					strErrInfo=objLDRC_JiChuXinXi.OpenData(Convert.ToInt64(strHangBiaoShi));
				}
				else
				{
					strErrInfo=objLDRC_JiChuXinXi.NewData();
				}
				if (strErrInfo=="")
				{
					// Only non-empty inputs are copied, so a blank field keeps the loaded value.
					// txtCiXu must fit Convert.ToInt16, otherwise the catch reports the error and
					// SaveData is never reached.
					if (strHangBiaoShi!="") objLDRC_JiChuXinXi.HangBiaoShi=Convert.ToInt64(strHangBiaoShi);
					if (strMingCheng!="") objLDRC_JiChuXinXi.MingCheng=strMingCheng;
					if (strCiXu!="") objLDRC_JiChuXinXi.CiXu=Convert.ToInt16(strCiXu);
					strErrInfo=objLDRC_JiChuXinXi.SaveData();

				}

			}
			catch(Exception err)
			{
				strErrInfo=err.Message;
			}
			return strErrInfo;
		}
		private string DeleteData(string asHangBiaoShi)
		{
			string  strErrInfo="";
			CLDRC_ShiYouJiChuXinXi objLDRC_JiChuXinXi=new CLDRC_ShiYouJiChuXinXi(strCurFuWuQiBiaoShi);
            
			// There is no try/catch here. An empty id returns "", which Page_Load counts as a
			// completed delete (result 2).
			if (asHangBiaoShi!="")
			{
				strErrInfo=objLDRC_JiChuXinXi.DeleteData(asHangBiaoShi);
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

/*
 * Fills the TreeViewInfo control with one checkbox node per CLDRC_QuanXianJueSes row whose
 * LingDaoLeiXing equals the request value, optionally narrowed to one SuoShuQuanXianBiaoShi
 * through DWBiaoShi. Page_Load reads the request values first, because SetDeptYiJiFenLei builds
 * its filter from those fields; a returned error message is written to the response.
 */
using System;
using System.Data;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
using Microsoft.Web.UI.WebControls;

/// <summary>
/// SelLingDao 的摘要说明。
/// </summary>
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
	public class SelLingDao : Public.Page
	{
		protected Microsoft.Web.UI.WebControls.TreeView TreeViewInfo;

		public string strOption="";
		public string strFuWuQiBiaoShi="";
		public string strLingDaoLeiXing = "";
		public string strDWBiaoShi="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			strFuWuQiBiaoShi = GetRequestValue("FuWuQiBiaoShi");
			strLingDaoLeiXing = GetRequestValue("LingDaoLeiXing");
			strDWBiaoShi=GetRequestValue("DWBiaoShi");
			if (strFuWuQiBiaoShi==null||strFuWuQiBiaoShi=="")
			{
                strFuWuQiBiaoShi = "PRITATO_PuTongYingYong";
			}
			
			BuildTree();
		}

		#region 部门树

		/// <summary>
		/// Writes a returned error message into the response; an exception thrown here is
		/// swallowed, leaving the tree as built so far.
		/// </summary>
		private void BuildTree()
		{
			try
			{
				string strErrInfo=SetDeptYiJiFenLei(TreeViewInfo);
				if (strErrInfo!="")
				{
					Response.Write(strErrInfo);
				}
			}
			catch(Exception)
			{
			}
		}
	


		private string SetDeptYiJiFenLei(Microsoft.Web.UI.WebControls.TreeView PareNode)
		{
			try
			{
				string strFieldName = "";
				string strWhereClause = "";
				long lingDaoLeiXing;
				// A missing or non-numeric LingDaoLeiXing returns "" with no nodes, so the page
				// renders an empty tree and no error.
				if (!long.TryParse(strLingDaoLeiXing, out lingDaoLeiXing))
					return "";
				strWhereClause = " LingDaoLeiXing="+lingDaoLeiXing;
				DataSet dsTree = new DataSet();
				strFieldName = " HangBiaoShi,BiaoShi,MingCheng,RenYuanBiaoShi,SuoShuQuanXianBiaoShi,JiLuLeiXing,LingDaoLeiXing ";

				CLDRC_QuanXianJueSes quanXianJueSe = new CLDRC_QuanXianJueSes(strFuWuQiBiaoShi);
				if (strDWBiaoShi != null && strDWBiaoShi != "")
				{
					long dwBiaoShi;
					// A non-numeric DWBiaoShi likewise returns quietly with an empty tree instead
					// of dropping the extra filter.
					if (!long.TryParse(strDWBiaoShi, out dwBiaoShi))
						return "";
					strWhereClause = strWhereClause+ " and SuoShuQuanXianBiaoShi="+dwBiaoShi;
				}
				dsTree = quanXianJueSe.GetDataSet(strFieldName, strWhereClause, "");
				if (dsTree != null && dsTree.Tables[0].Rows.Count > 0)
				{

					DataRowCollection rowCol = dsTree.Tables[0].Rows;
					for (int index = 0; index < rowCol.Count; index++) 
					{
						Microsoft.Web.UI.WebControls.TreeNode CurNode = new Microsoft.Web.UI.WebControls.TreeNode();

						// ID packs the person id and name as "id:name", e.g. id 12 gives "12:"
						// followed by the name; the visible text is the name alone.
						CurNode.ID = rowCol[index]["RenYuanBiaoShi"].ToString()+":"+rowCol[index]["MingCheng"].ToString();
						CurNode.Text = rowCol[index]["MingCheng"].ToString();
						CurNode.ImageUrl = "/PRITATOLingDaoRiCheng/images/0_Person.jpg";
						CurNode.NodeData="-1";
						CurNode.Expanded = true;
						// Every node is a checkable entry with NodeData fixed at "-1" and no
						// children.
						CurNode.CheckBox = true;

						PareNode.Nodes.Add(CurNode);
						CurNode=null;
					}
				}
				
				return "";
			}
			catch(Exception err )
			{
				return err.Message;
			}
		}


		#endregion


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

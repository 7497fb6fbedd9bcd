// 替身：代替 IE Web Controls 的 TreeView（没有包源提供它）。
// 只有 SelLingDao 用到的成员：每个节点输出为一个复选框（值为节点的 ID），其后是图片和文字。
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// 树节点
	/// </summary>
	public class TreeNode
	{
		public string ID="";
		public string Text="";
		public string ImageUrl="";
		public string NodeData="";
		public bool Expanded=false;
		public bool CheckBox=false;
	}

	/// <summary>
	/// 树节点集合
	/// </summary>
	public class TreeNodeCollection : CollectionBase
	{
		public void Add(TreeNode objNode)
		{
			List.Add(objNode);
		}
	}

	/// <summary>
	/// 树控件：逐个输出节点
	/// </summary>
	public class TreeView : WebControl
	{
		public TreeNodeCollection Nodes=new TreeNodeCollection();

		/// <summary>
		/// Writes nodes as a flat list and never reads Expanded, unlike the IE Web Controls
		/// TreeView, which renders nested nodes as a collapsible tree.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			foreach (TreeNode objNode in Nodes)
			{
				writer.Write("<div>");
				if (objNode.CheckBox)
				{
					writer.Write("<input type=\"checkbox\" name=\""+UniqueID+"\" value=\""+HttpUtility.HtmlAttributeEncode(objNode.ID)+"\">");
				}
				if (objNode.ImageUrl!="")
				{
					writer.Write("<img src=\""+HttpUtility.HtmlAttributeEncode(objNode.ImageUrl)+"\">");
				}
				writer.Write(HttpUtility.HtmlEncode(objNode.Text)+"</div>");
			}
		}
	}
}

/*
 * Serves the role tree as XML: Page_Load switches the session code page to UTF-8, writes whatever
 * BuildXmlTree returns and ends the response. BuildXmlTree reads the request, queries
 * CLDRC_QuanXianJueSes, and hands any rows to BuildXmlTreeNode, which stores the serialized
 * document in strTreeXml. An empty string goes out when parsing fails, no rows match or anything
 * throws. Rows with JiLuLeiXing 0 gain three child nodes whose method attribute calls on_click
 * with a list-page URL from GetChildValue, while GetMethodValue and GetXMLDataValue build other
 * click arguments and next-level URLs for a row.
 */
using System;
using System.Data;
using System.Xml;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;


using PRITATO.LingDaoRiCheng.Manager.Base;

/// <summary>
/// XMLTreeDept 的摘要说明。
/// </summary>
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    public class XMLTreeDept : Public.Page
	{
        /// <summary>
        /// Embedded into every node id; defaults to "-1" when absent.
        /// </summary>
        private string strTopId = "";
        private string strNodeId = "";
        private string strFuWuQiBiaoShi = "";
		private string strPareBiaoShi="-1";
		/// <summary>
		/// Serialized result; stays "" unless BuildXmlTreeNode runs, and "" is what the response
		/// carries when no rows match.
		/// </summary>
		private string strTreeXml = "";
        private string strUserBiaoShi = "";
        private string strLingDaoLeiXing = "";

        private void Page_Load(object sender, System.EventArgs e)
        {
            //在此处放置用户代码以初始化页面
            strUserBiaoShi = UserBiaoShi;
            Response.ContentType = "text/xml;charset=utf-8";
            Response.Flush();
            // The session code page is changed only around the write, so the body is encoded as
            // UTF-8 to match the declared charset, and the previous value is restored before the
            // response ends.
            int oldCodePage = Session.CodePage; //原来的编码
            Session.CodePage = System.Text.Encoding.UTF8.CodePage;
            Response.Write(BuildXmlTree());
            Session.CodePage = oldCodePage; //原来的编码
            // Ends the response right after the XML, so nothing else is appended to the body.
            Response.End();
        }

        private string BuildXmlTree()
        {
            try
            {
                string strWhereClause="";
                DataSet dsTree = null;
                // Missing and empty values are treated alike and replaced with "-1", here and for
                // NodeId and PareBiaoShi below.
                strTopId = GetRequestValue("TopId");
                if (strTopId == null)
                    strTopId = "";
                if (strTopId == "")
                    strTopId = "-1";
                strNodeId = GetRequestValue("NodeId");
                if (strNodeId == null)
                    strNodeId = "";
                if (strNodeId == "")
                    strNodeId = "-1";
                strFuWuQiBiaoShi = GetRequestValue("FuWuQiBiaoShi");
                // No default server id here; an empty value is passed to the manager as is.
                if (strFuWuQiBiaoShi == null)
                    strFuWuQiBiaoShi = "";
                strPareBiaoShi = GetRequestValue("PareBiaoShi");
                if (strPareBiaoShi == null)
                    strPareBiaoShi = "";
                if (strPareBiaoShi == "")
                    strPareBiaoShi = "-1";
                strLingDaoLeiXing = GetRequestValue("LingDaoLeiXing");
                // Without LingDaoLeiXing the filter stays empty and every row is returned,
                // including rows whose JiLuLeiXing is not 0.
                if (strLingDaoLeiXing != null && strLingDaoLeiXing != "")
                {
                    long lingDaoLeiXing;
                    // A non-numeric value returns an empty body rather than an unfiltered tree.
                    if (!long.TryParse(strLingDaoLeiXing, out lingDaoLeiXing))
                        return "";
                    strWhereClause = "JiLuLeiXing=0 and LingDaoLeiXing=" + lingDaoLeiXing;
                }
                CLDRC_QuanXianJueSes quanXianJueSe = new CLDRC_QuanXianJueSes(strFuWuQiBiaoShi);
               
                dsTree = quanXianJueSe.GetDataSet(strWhereClause);
                quanXianJueSe = null;
                if (dsTree != null && dsTree.Tables[0].Rows.Count > 0)
                {
                    BuildXmlTreeNode(dsTree);
                }
                return strTreeXml;
            }
            catch
            {
                // Any failure yields an empty body, not an error page.
                return "";
            }
            
        }

        /// <summary>
        /// Builds a nodes root with one node per row in query order, serializes it into strTreeXml
        /// and returns the same string.
        /// </summary>
        private string BuildXmlTreeNode(DataSet dsTree)
        {

            XmlDocument objXmlDocument = new XmlDocument();
            XmlDeclaration xmlDeclaration = objXmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            objXmlDocument.AppendChild(xmlDeclaration);
            XmlElement objNodes = objXmlDocument.CreateElement("nodes");
            objXmlDocument.AppendChild(objNodes);

            DataRowCollection rowTreeCol = dsTree.Tables[0].Rows;
            string attributeValue = "";
            foreach (DataRow rowTree in rowTreeCol)
            {
                XmlElement objNode = objXmlDocument.CreateElement("node");
                // Example: TopId "-1" and HangBiaoShi 8 give id "YW-1id8".
                attributeValue = "YW" + strTopId + "id" + rowTree["HangBiaoShi"].ToString();
                if (attributeValue != null && attributeValue != "") objNode.SetAttribute("id", attributeValue);
                attributeValue = rowTree["MingCheng"].ToString();
                // A row with an empty MingCheng gets no text attribute.
                if (attributeValue != null && attributeValue != "") objNode.SetAttribute("text", attributeValue);
                // Only rows with JiLuLeiXing "0" get the three fixed children; they differ in text
                // and in the first argument to GetChildValue, 1, 2 or 3, which becomes
                // RiChengJiLuLeiXing in the URL.
                if (rowTree["JiLuLeiXing"].ToString() == "0")
                {
                    XmlElement objChildNode = objXmlDocument.CreateElement("node");
                    objChildNode.SetAttribute("text", "领导");
                    attributeValue = this.GetChildValue("1", rowTree["BiaoShi"].ToString(), rowTree["LingDaoLeiXing"].ToString());
                    // The method string is on_click with the five quoted arguments from
                    // GetChildValue.
                    objChildNode.SetAttribute("method", "on_click(" + attributeValue + ")");
                    objNode.AppendChild(objChildNode);

                    XmlElement objChildNode2 = objXmlDocument.CreateElement("node");
                    objChildNode2.SetAttribute("text", "值班（人员）");
                    attributeValue = this.GetChildValue("2", rowTree["BiaoShi"].ToString(), rowTree["LingDaoLeiXing"].ToString());
                    objChildNode2.SetAttribute("method", "on_click(" + attributeValue + ")");
                    objNode.AppendChild(objChildNode2);

                    XmlElement objChildNode3 = objXmlDocument.CreateElement("node");
                    objChildNode3.SetAttribute("text", "秘书");
                    attributeValue = this.GetChildValue("3", rowTree["BiaoShi"].ToString(), rowTree["LingDaoLeiXing"].ToString());
                    objChildNode3.SetAttribute("method", "on_click(" + attributeValue + ")");
                     objNode.AppendChild(objChildNode3);
                }

                objNodes.AppendChild(objNode);
            }
            // OuterXml includes the utf-8 declaration appended first.
            strTreeXml = objXmlDocument.OuterXml;

            return strTreeXml;
        }

        /// <summary>
        /// Builds five quoted click arguments: the row's JiLuLeiXing, a list URL carrying the row's
        /// fields, two empty strings and "1". The row's BiaoShi is sent as BiaoShi, HangBiaoShi and
        /// PareBiaoShi alike, and FuWuQiBiaoShi is added only when set.
        /// </summary>
        protected virtual string GetMethodValue(DataRow rowTree)
        {
            string attributeValue = "'{0}','{1}','{2}','{3}','{4}'";
            string strURL = "";
            string strParm = "";
            strParm = "?BiaoShi=" + rowTree["BiaoShi"].ToString();
            if (strFuWuQiBiaoShi != null && strFuWuQiBiaoShi != "")
            {
                strParm = strParm + "&FuWuQiBiaoShi=" + strFuWuQiBiaoShi;
            }
            strParm = strParm + "&LingDaoLeiXing="+rowTree["LingDaoLeiXing"];
            strParm = strParm + "&RiChengJiLuLeiXing=" + rowTree["JiLuLeiXing"];
            strParm = strParm + "&MingCheng=" + rowTree["MingCheng"];

            strParm = strParm + "&HangBiaoShi=" + rowTree["BiaoShi"].ToString();
            strParm = strParm + "&PareBiaoShi=" + rowTree["BiaoShi"].ToString();
            strURL = "/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx" + strParm;

            attributeValue = string.Format(attributeValue, rowTree["JiLuLeiXing"].ToString(), strURL, "", "", "1");

            return attributeValue;
        }

        /// <summary>
        /// Returns the quoted on_click argument list, always starting with '1'. Example: BiaoShi 4,
        /// LingDaoLeiXing 1 and RiChengJiLuLeiXing "2" give a URL ending in
        /// &amp;QuanXianShouShuBiaoShi=4&amp;LingDaoLeiXing=1&amp;RiChengJiLuLeiXing=2, followed by
        /// '','','1'.
        /// </summary>
        private string GetChildValue(string RiChengJiLuLeiXing, string BiaoShi, string LingDaoLeiXing)
        {
            string strValue = "";
            string strURL = "/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx?FuWuQiBiaoShi=" + Server.UrlEncode(strFuWuQiBiaoShi);
            strURL = strURL + "&QuanXianShouShuBiaoShi=" + BiaoShi + "&LingDaoLeiXing=" + LingDaoLeiXing + "&RiChengJiLuLeiXing=" + RiChengJiLuLeiXing;
            strValue = "'1','" + strURL + "','','','1'";

            return strValue;
        }

        /// <summary>
        /// Builds the URL that would fetch the next tree level from the LiuCheng copy of this page:
        /// TopId carries over, and the row's HangBiaoShi is sent as both NodeId and PareBiaoShi,
        /// e.g. row 8 gives NodeId=8&amp;PareBiaoShi=8.
        /// </summary>
        protected virtual string GetXMLDataValue(DataRow rowTree)
        {
            string XMLDataValue = "";
            XMLDataValue = "/PRITATOLingDaoRiCheng/LiuCheng/XMLTreeDept.aspx?FuWuQiBiaoShi="+strFuWuQiBiaoShi+"&TopId=" + strTopId + "&NodeId=" + rowTree["HangBiaoShi"].ToString()+"&PareBiaoShi="+ rowTree["HangBiaoShi"].ToString();

            if (XMLDataValue != "")
            {
                XMLDataValue = XMLDataValue.Trim();
            }
            return XMLDataValue;
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Hooks Page_Load to the Load event before base initialization, so it runs in the normal
        /// page cycle.
        /// </summary>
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

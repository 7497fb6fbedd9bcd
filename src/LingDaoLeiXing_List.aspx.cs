/*
 * Shows CLingDaoLeiXingList records one page at a time and can delete a batch of them first.
 * Page_Load reads the server identifier and request keys and runs DeleteRecords when CommandType
 * is "delete". It then always calls ShowWebList, so the page shown already reflects the deletion.
 * ShowWebList takes the page number and sort order from the posted form and stores the rendered
 * HTML, the summary text and the page count in public fields.
 */
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    using System;
    using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.Public;
    using System.Text.RegularExpressions;
    using System.Web;

    public class LingDaoLeiXing_List : Page
    {
        public string strCommandResult = "";

        public string strCommandType = "";

        public string strCurFuWuQiBiaoShi = "";

        public string strDelHangBiaoShis = "";

        public string strHangBiaoShi = "";

        public string strHtmlInfo = "";

        public string strJiLuLeiXing = "";

        public string strMoreInfo = "";

        public string strOrderColumn = "";

        /// <summary>
        /// Default direction, used when the form posts no ordertype.
        /// </summary>
        public string strOrderType = " ASC ";
        public int intCurPage = 1;

        public int intPageCount = 0;
        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// hidDelHangBiaoShis goes to DeleteDatas unchanged, as one string. An empty value deletes
        /// nothing and returns "".
        /// </summary>
        private string DeleteRecords()
        {
            string strErrInfo = "";
            CLDRC_LingDaoLeiXingMiaoShuXinXi objLDRC_LingDaoLeiXing = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
            this.strDelHangBiaoShis = this.GetRequestValue("hidDelHangBiaoShis");
            if (this.strDelHangBiaoShis != "")
            {
                strErrInfo = objLDRC_LingDaoLeiXing.DeleteDatas(this.strDelHangBiaoShis);
            }
            return strErrInfo;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.strCurFuWuQiBiaoShi = this.GetRequestValue("FuWuQiBiaoShi");
            if ((this.strCurFuWuQiBiaoShi == null) || (this.strCurFuWuQiBiaoShi == ""))
            {
                this.strCurFuWuQiBiaoShi = "PRITATO_PuTongYingYong";
            }
            this.strHangBiaoShi = this.GetRequestValue("HangBiaoShi");
            this.strJiLuLeiXing = this.GetRequestValue("JiLuLeiXing");
            this.strCommandType = this.GetRequestValue("CommandType");
            if (this.strCommandType.ToLower() == "delete")
            {
                // Holds the delete's error text, which is empty on success.
                this.strCommandResult = this.DeleteRecords();
            }
            this.strCommandType = "";
            this.ShowWebList();
        }

        private void ShowWebList()
        {
            CLingDaoLeiXingList objLingDaoLeiXingList = new CLingDaoLeiXingList(this.Context, this.strCurFuWuQiBiaoShi);
            // curpage defaults to 1. A non-numeric value makes Convert.ToInt32 throw, and nothing
            // here catches it.
            if ((Request.Form.Get("curpage") != null) && (Request.Form.Get("curpage") != ""))
            {
                this.intCurPage = Convert.ToInt32(Request.Form.Get("curpage"));
            }
            if ((Request.Form.Get("ordercolumn") != null) && (Request.Form.Get("ordercolumn") != ""))
            {
                this.strOrderColumn = Request.Form.Get("ordercolumn");
            }
            if ((Request.Form.Get("ordertype") != null) && (Request.Form.Get("ordertype") != ""))
            {
                this.strOrderType = Request.Form.Get("ordertype");
            }
            // The sort clause is set only when the column consists of word characters, dots and
            // square brackets, and the type is asc or desc in any case with optional spaces. For
            // example, ordercolumn "CiXu" with ordertype "desc" gives " order by CiXu desc", while
            // "CiXu;x" leaves OrderbySQL unchanged.
            if ((this.strOrderColumn != "") && (this.strOrderType != "")
                && Regex.IsMatch(this.strOrderColumn, @"^[\w\.\[\]]+$")
                && Regex.IsMatch(this.strOrderType, @"^\s*(?i:asc|desc)\s*$"))
            {
                objLingDaoLeiXingList.ComListData.OrderbySQL = " order by " + this.strOrderColumn + " " + this.strOrderType;
            }
            objLingDaoLeiXingList.ComListData.CurPage = this.intCurPage;
            // PrintWebList fills strHtmlInfo by reference and returns error text. That text is
            // written to the response, but the summary and page count are still read afterwards.
            string strErrInfo = objLingDaoLeiXingList.PrintWebList(ref this.strHtmlInfo);
            objLingDaoLeiXingList.GetMoreInfo(ref this.strMoreInfo);
            if (strErrInfo != "")
            {
                Response.Write(strErrInfo);
            }
            // A fixed message replaces an empty summary, so the summary is not left blank.
            if (this.strMoreInfo == "")
            {
                this.strMoreInfo = "当前没有记录！";
            }
            // PageCount is read after PrintWebList, which used the CurPage set above.
            this.intPageCount = objLingDaoLeiXingList.ComListData.PageCount;
            objLingDaoLeiXingList = null;
        }

    }
}

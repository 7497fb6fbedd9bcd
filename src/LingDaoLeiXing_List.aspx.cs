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

        private string DeleteRecords()
        {
            string str = "";
            CLDRC_LingDaoLeiXingMiaoShuXinXi xi = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
            this.strDelHangBiaoShis = this.GetRequestValue("hidDelHangBiaoShis");
            if (this.strDelHangBiaoShis != "")
            {
                str = xi.DeleteDatas(this.strDelHangBiaoShis);
            }
            return str;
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
                this.strCommandResult = this.DeleteRecords();
            }
            this.strCommandType = "";
            this.ShowWebList();
        }

        private void ShowWebList()
        {
            CLingDaoLeiXingList list = new CLingDaoLeiXingList(this.Context, this.strCurFuWuQiBiaoShi);
            if ((Request.Form.Get("curpage") != null) && (Request.Form.Get("curpage") != ""))
            {
                this.intCurPage = Convert.ToInt32(Request.Form.Get("curpage"));
            }
            if ((Request.Form.Get("ordercolumn") != null) && (Request.Form.Get("ordercolumn") != ""))
            {
                this.strOrderColumn = Request.Form.Get("ordercolumn").ToString();
            }
            if ((Request.Form.Get("ordertype") != null) && (Request.Form.Get("ordertype") != ""))
            {
                this.strOrderType = Request.Form.Get("ordertype").ToString();
            }
            if ((this.strOrderColumn != "") && (this.strOrderType != "")
                && Regex.IsMatch(this.strOrderColumn, @"^[\w\.\[\]]+$")
                && Regex.IsMatch(this.strOrderType, @"^\s*(?i:asc|desc)\s*$"))
            {
                list.ComListData.OrderbySQL = " order by " + this.strOrderColumn + " " + this.strOrderType;
            }
            list.ComListData.CurPage = this.intCurPage;
            string sInfo = list.PrintWebList(ref this.strHtmlInfo);
            list.GetMoreInfo(ref this.strMoreInfo);
            if (sInfo != "")
            {
                Response.Write(sInfo);
            }
            if (this.strMoreInfo == "")
            {
                this.strMoreInfo = "当前没有记录！";
            }
            this.intPageCount = list.ComListData.PageCount;
            list = null;
        }

    }
}

/*
 * Manages CLDRC_QuanXianJueSe records filtered by record type and LingDaoLeiXing, letting the page
 * add several entries at once or delete a batch before listing. Page_Load reads the request keys
 * and sets strQuanXianShouShuBiaoShi to the posted value for LingDaoLeiXing "1", or to the
 * sentinel "-1" otherwise. It sends "delete" to DeleteRecords and "add" to AddRecords, and
 * strCommandResult keeps the command's error text. ShowWebList then always runs: it builds a WHERE
 * clause from those fields and renders the current page into strHtmlInfo, strMoreInfo and
 * intPageCount.
 */
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    using System;
    using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.Public;
    using System.Collections;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web;

    public class LingDaoRiChengQuanXianJueSe_List : Page
    {
        public string strCommandResult = "";

        public string strCommandType = "";

        public string strCurFuWuQiBiaoShi = "";

        public string strDelHangBiaoShis = "";

        /// <summary>
        /// Raw AddValue text: comma-separated id:name pairs that AddRecords consumes.
        /// </summary>
        public string strGetValue = "";

        public string strHangBiaoShi = "";

        public string strHtmlInfo = "";

        public string strJiLuLeiXing = "";

        public string strLingDaoLeiXing = "";

        public string strMoreInfo = "";

        public string strNav = "";

        public string strOrderColumn = "";

        public string strOrderType = " ASC ";

        /// <summary>
        /// "-1" makes ShowWebList add no SuoShuQuanXianBiaoShi condition; AddRecords stores the
        /// value as it is.
        /// </summary>
        public string strQuanXianShouShuBiaoShi = "";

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
        /// Splits strGetValue into id and name lists first, then saves one record per pair, reusing
        /// one manager object and calling NewData before each. For "12:A,15:B" it saves two records
        /// with RenYuanBiaoShi 12 and 15 and CiXu 1 and 2. Both share the page's JiLuLeiXing,
        /// LingDaoLeiXing and SuoShuQuanXianBiaoShi. A pair without ":" throws during splitting,
        /// before anything is saved. A non-numeric id or type throws inside the save loop, after
        /// the earlier pairs were saved. In either case the exception message is returned.
        /// </summary>
        private string AddRecords()
        {
            string strErrInfo = "";
            CLDRC_QuanXianJueSe objLDRC_QuanXianJueSe = new CLDRC_QuanXianJueSe(this.strCurFuWuQiBiaoShi);
            try
            {
                ArrayList arrRenYuanBiaoShi = new ArrayList();
                ArrayList arrMingCheng = new ArrayList();
                string[] arrAddValue = this.strGetValue.Split(',');
                if (arrAddValue.Length > 0)
                {
                    for (int i = 0; i < arrAddValue.Length; i++)
                    {
                        arrRenYuanBiaoShi.Add(arrAddValue[i].Split(':')[0]);
                        arrMingCheng.Add(arrAddValue[i].Split(':')[1]);
                    }
                }
                if (arrRenYuanBiaoShi.Count > 0)
                {
                    for (int j = 0; j < arrRenYuanBiaoShi.Count; j++)
                    {
                        objLDRC_QuanXianJueSe.NewData();
                        objLDRC_QuanXianJueSe.JiLuLeiXing = Convert.ToInt64(this.strJiLuLeiXing);
                        objLDRC_QuanXianJueSe.LingDaoLeiXing = Convert.ToInt64(this.strLingDaoLeiXing);
                        objLDRC_QuanXianJueSe.RenYuanBiaoShi = Convert.ToInt64(arrRenYuanBiaoShi[j]);
                        objLDRC_QuanXianJueSe.SuoShuQuanXianBiaoShi = Convert.ToInt64(this.strQuanXianShouShuBiaoShi);
                        objLDRC_QuanXianJueSe.MingCheng = arrMingCheng[j].ToString();
                        // CiXu follows the order of the pairs in AddValue, starting at 1.
                        objLDRC_QuanXianJueSe.CiXu = j + 1;
                        objLDRC_QuanXianJueSe.SaveData();
                    }
                }
                strErrInfo = "";
            }
            catch (Exception exception)
            {
                strErrInfo = exception.Message;
            }
            return strErrInfo;
        }

        /// <summary>
        /// hidDelHangBiaoShis goes to DeleteDatas as one unchanged string. An empty value means no
        /// call is made.
        /// </summary>
        private string DeleteRecords()
        {
            string strErrInfo = "";
            CLDRC_QuanXianJueSe objLDRC_QuanXianJueSe = new CLDRC_QuanXianJueSe(this.strCurFuWuQiBiaoShi);
            this.strDelHangBiaoShis = this.GetRequestValue("hidDelHangBiaoShis");
            if (this.strDelHangBiaoShis != "")
            {
                strErrInfo = objLDRC_QuanXianJueSe.DeleteDatas(this.strDelHangBiaoShis);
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
            this.strNav = this.GetRequestValue("Nav");
            if ((this.strNav == null) || (this.strNav == ""))
            {
                this.strNav = "领导日程";
            }
            this.strHangBiaoShi = this.GetRequestValue("HangBiaoShi");
            this.strCommandType = this.GetRequestValue("CommandType");
            // The record type arrives under the key RiChengJiLuLeiXing, not JiLuLeiXing.
            this.strJiLuLeiXing = this.GetRequestValue("RiChengJiLuLeiXing");
            this.strLingDaoLeiXing = this.GetRequestValue("LingDaoLeiXing");
            this.strGetValue = this.GetRequestValue("AddValue");
            // Only LingDaoLeiXing "1" uses a posted QuanXianShouShuBiaoShi. Every other type, and
            // a missing value, get "-1".
            if (this.strLingDaoLeiXing == "1")
            {
                this.strQuanXianShouShuBiaoShi = this.GetRequestValue("QuanXianShouShuBiaoShi");
                if ((this.strQuanXianShouShuBiaoShi == null) || (this.strQuanXianShouShuBiaoShi == ""))
                {
                    this.strQuanXianShouShuBiaoShi = "-1";
                }
            }
            else
            {
                this.strQuanXianShouShuBiaoShi = "-1";
            }
            string strCommand = this.strCommandType.ToLower();
            if (strCommand == "delete")
            {
                this.strCommandResult = this.DeleteRecords();
            }
            else if (strCommand == "add")
            {
                // An add with an empty AddValue does nothing and leaves strCommandResult empty.
                if ((this.strGetValue != null) && (this.strGetValue != ""))
                {
                    this.strCommandResult = this.AddRecords();
                }
            }
            this.strCommandType = "";
            this.ShowWebList();
        }

        /// <summary>
        /// Extends ComListData.WhereSQL with the filters, applies paging and sorting from the form,
        /// and renders one page.
        /// </summary>
        private void ShowWebList()
        {
            string strErrInfo;
            LingDaoRiChengQuanXianJueSeList objQuanXianJueSeList = new LingDaoRiChengQuanXianJueSeList(this.Context, this.strCurFuWuQiBiaoShi);
            // Appending " Where 1=1" lets each later condition start with " and", whether or not
            // earlier ones were added.
            objQuanXianJueSeList.ComListData.WhereSQL = objQuanXianJueSeList.ComListData.WhereSQL + " Where 1=1";
            if ((Request.Form.Get("curpage") != null) && (Request.Form.Get("curpage") != ""))
            {
                // A non-numeric curpage makes Convert.ToInt32 throw here, outside any try.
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
            // Sorting is applied only when the column matches word characters, dots and brackets
            // and the type is asc or desc. Otherwise OrderbySQL keeps its existing value.
            if ((this.strOrderColumn != "") && (this.strOrderType != "")
                && Regex.IsMatch(this.strOrderColumn, @"^[\w\.\[\]]+$")
                && Regex.IsMatch(this.strOrderType, @"^\s*(?i:asc|desc)\s*$"))
            {
                objQuanXianJueSeList.ComListData.OrderbySQL = " order by " + this.strOrderColumn + " " + this.strOrderType;
            }
            // The type filters apply only when both values are present; if either is missing, the
            // list is not filtered by type.
            if ((((this.strJiLuLeiXing != null) && (this.strJiLuLeiXing != "")) && (this.strLingDaoLeiXing != null)) && (this.strLingDaoLeiXing != ""))
            {
                long lngJiLuLeiXing;
                long lngLingDaoLeiXing;
                // Both values must parse as long. For "1" and "0" this adds " and  JiLuLeiXing=1
                // and LingDaoLeiXing=0", while any non-numeric value adds " and 1=2", which
                // matches no rows.
                if (long.TryParse(this.strJiLuLeiXing, out lngJiLuLeiXing) && long.TryParse(this.strLingDaoLeiXing, out lngLingDaoLeiXing))
                {
                    objQuanXianJueSeList.ComListData.WhereSQL += " and  JiLuLeiXing=" + lngJiLuLeiXing + " and LingDaoLeiXing=" + lngLingDaoLeiXing;
                }
                else
                {
                    objQuanXianJueSeList.ComListData.WhereSQL += " and 1=2";
                }
            }
            // The "-1" sentinel skips this filter. A non-numeric value empties the list through "
            // and 1=2".
            if (this.strQuanXianShouShuBiaoShi != "-1")
            {
                long lngQuanXianShouShuBiaoShi;
                if (long.TryParse(this.strQuanXianShouShuBiaoShi, out lngQuanXianShouShuBiaoShi))
                {
                    objQuanXianJueSeList.ComListData.WhereSQL += " and  SuoShuQuanXianBiaoShi=" + lngQuanXianShouShuBiaoShi;
                }
                else
                {
                    objQuanXianJueSeList.ComListData.WhereSQL += " and 1=2";
                }
            }
            objQuanXianJueSeList.ComListData.CurPage = this.intCurPage;
            // Errors from PrintWebList are written out, yet the summary and page count are still
            // read.
            strErrInfo = objQuanXianJueSeList.PrintWebList(ref this.strHtmlInfo);
            objQuanXianJueSeList.GetMoreInfo(ref this.strMoreInfo);
            if (strErrInfo != "")
            {
                Response.Write(strErrInfo);
            }
            if (this.strMoreInfo == "")
            {
                // A fixed message replaces an empty summary.
                this.strMoreInfo = "当前没有记录！";
            }
            this.intPageCount = objQuanXianJueSeList.ComListData.PageCount;
            objQuanXianJueSeList = null;
        }
    }
}

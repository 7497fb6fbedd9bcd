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

        public string strGetValue = "";

        public string strHangBiaoShi = "";

        public string strHtmlInfo = "";

        public string strJiLuLeiXing = "";

        public string strLingDaoLeiXing = "";

        public string strMoreInfo = "";

        public string strNav = "";

        public string strOrderColumn = "";

        public string strOrderType = " ASC ";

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

        private string AddRecords()
        {
            string str = "";
            CLDRC_QuanXianJueSe se = new CLDRC_QuanXianJueSe(this.strCurFuWuQiBiaoShi);
            CLDRC_QuanXianJueSes ses = new CLDRC_QuanXianJueSes(this.strCurFuWuQiBiaoShi);
            try
            {
                ArrayList list = new ArrayList();
                ArrayList list2 = new ArrayList();
                string[] strArray = this.strGetValue.Split(new char[] { ',' });
                string str3 = "";
                if (strArray.Length > 0)
                {
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        str3 = strArray[i].Split(new char[] { ':' })[0];
                        list.Add(str3);
                        list2.Add(strArray[i].Split(new char[] { ':' })[1]);
                    }
                }
                if (list.Count > 0)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        se.NewData();
                        se.JiLuLeiXing = Convert.ToInt64(this.strJiLuLeiXing);
                        se.LingDaoLeiXing = Convert.ToInt64(this.strLingDaoLeiXing);
                        se.RenYuanBiaoShi = Convert.ToInt64(list[j]);
                        se.SuoShuQuanXianBiaoShi = Convert.ToInt64(this.strQuanXianShouShuBiaoShi);
                        se.MingCheng = list2[j].ToString();
                        se.CiXu = j + 1;
                        se.SaveData();
                    }
                }
                str = "";
            }
            catch (Exception exception)
            {
                str = exception.Message.ToString();
            }
            return str;
        }

        private string DeleteRecords()
        {
            string str = "";
            CLDRC_QuanXianJueSe se = new CLDRC_QuanXianJueSe(this.strCurFuWuQiBiaoShi);
            this.strDelHangBiaoShis = this.GetRequestValue("hidDelHangBiaoShis");
            if (this.strDelHangBiaoShis != "")
            {
                str = se.DeleteDatas(this.strDelHangBiaoShis);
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
            this.strNav = this.GetRequestValue("Nav");
            if ((this.strNav == null) || (this.strNav == ""))
            {
                this.strNav = "领导日程";
            }
            this.strHangBiaoShi = this.GetRequestValue("HangBiaoShi");
            this.strCommandType = this.GetRequestValue("CommandType");
            this.strJiLuLeiXing = this.GetRequestValue("RiChengJiLuLeiXing");
            this.strLingDaoLeiXing = this.GetRequestValue("LingDaoLeiXing");
            this.strGetValue = this.GetRequestValue("AddValue");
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
            string str = this.strCommandType.ToLower();
            if (str == "delete")
            {
                this.strCommandResult = this.DeleteRecords();
            }
            else if (str == "add")
            {
                if ((this.strGetValue != null) && (this.strGetValue != ""))
                {
                    this.strCommandResult = this.AddRecords();
                }
            }
            this.strCommandType = "";
            this.ShowWebList();
        }

        private void ShowWebList()
        {
            string str;
            LingDaoRiChengQuanXianJueSeList list = new LingDaoRiChengQuanXianJueSeList(this.Context, this.strCurFuWuQiBiaoShi);
            list.ComListData.WhereSQL = list.ComListData.WhereSQL + " Where 1=1";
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
            if ((((this.strJiLuLeiXing != null) && (this.strJiLuLeiXing != "")) && (this.strLingDaoLeiXing != null)) && (this.strLingDaoLeiXing != ""))
            {
                long lngJiLuLeiXing;
                long lngLingDaoLeiXing;
                if (long.TryParse(this.strJiLuLeiXing, out lngJiLuLeiXing) && long.TryParse(this.strLingDaoLeiXing, out lngLingDaoLeiXing))
                {
                    list.ComListData.WhereSQL += " and  JiLuLeiXing=" + lngJiLuLeiXing + " and LingDaoLeiXing=" + lngLingDaoLeiXing;
                }
                else
                {
                    list.ComListData.WhereSQL += " and 1=2";
                }
            }
            if (this.strQuanXianShouShuBiaoShi != "-1")
            {
                long lngQuanXianShouShuBiaoShi;
                if (long.TryParse(this.strQuanXianShouShuBiaoShi, out lngQuanXianShouShuBiaoShi))
                {
                    list.ComListData.WhereSQL += " and  SuoShuQuanXianBiaoShi=" + lngQuanXianShouShuBiaoShi;
                }
                else
                {
                    list.ComListData.WhereSQL += " and 1=2";
                }
            }
            list.ComListData.CurPage = this.intCurPage;
            str = list.PrintWebList(ref this.strHtmlInfo);
            list.GetMoreInfo(ref this.strMoreInfo);
            if (str != "")
            {
                Response.Write(str);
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

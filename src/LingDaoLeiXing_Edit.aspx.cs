namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    using System;
    using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.Public;
    using System.Web;

    public class LingDaoLeiXing_Edit : Page
    {
        public string strBiaoShi = "";

        public string strCiXu = "";

        public string strCommandResult = "0";

        public string strCommandType = "";

        public string strCurFuWuQiBiaoShi = "";

        public string strHangBiaoShi = "";

        public string strLeiXingDaiMa = "";

        public string strMiaoShu = "";

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private string DeleteData(string asHangBiaoShi)
        {
            string str = "";
            CLDRC_LingDaoLeiXingMiaoShuXinXi xi = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
            if (asHangBiaoShi != "")
            {
                str = xi.DeleteData(asHangBiaoShi);
            }
            return str;
        }

        public void GetRequestData()
        {
            this.strHangBiaoShi = this.GetRequestValue("HangBiaoShi");
            this.strLeiXingDaiMa = this.GetRequestValue("txtLeiXingDaiMa");
            this.strMiaoShu = this.GetRequestValue("txtMiaoShu");
            this.strCiXu = this.GetRequestValue("txtCiXu");
        }

        private string OpenData()
        {
            string str = "";
            try
            {
                CLDRC_LingDaoLeiXingMiaoShuXinXi xi = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
                if (this.strHangBiaoShi != "")
                {
                    str = xi.OpenData(Convert.ToInt64(this.strHangBiaoShi));
                    if (str == "")
                    {
                        this.strHangBiaoShi = xi.HangBiaoShi.ToString();
                        this.strLeiXingDaiMa = xi.LingDaoLeiXing.ToString();
                        this.strMiaoShu = xi.MiaoShu.ToString();
                        this.strCiXu = xi.CiXu.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                str = exception.Message.ToString();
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
            this.strCommandType = this.GetRequestValue("CommandType");
            this.GetRequestData();
            string sMessage = "";
            string str2 = this.strCommandType.ToLower();
            if (str2 == "save")
            {
                sMessage = this.SaveData();
                this.strCommandResult = "1";
            }
            else if (str2 == "delete")
            {
                sMessage = this.DeleteData(this.strHangBiaoShi);
                this.strCommandResult = "2";
            }
            else
            {
                sMessage = this.OpenData();
            }
            this.strCommandType = "";
            if (sMessage != "")
            {
                Response.Write("错误:" + sMessage);
                this.strCommandResult = "0";
            }
        }

        private string SaveData()
        {
            string str = "";
            try
            {
                CLDRC_LingDaoLeiXingMiaoShuXinXi xi = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
                if (this.strHangBiaoShi != "")
                {
                    str = xi.OpenData(Convert.ToInt64(this.strHangBiaoShi));
                }
                else
                {
                    str = xi.NewData();
                }
                if (str == "")
                {
                    if (this.strHangBiaoShi != "")
                    {
                        xi.HangBiaoShi = Convert.ToInt64(this.strHangBiaoShi);
                    }
                    if (this.strLeiXingDaiMa != "")
                    {
                        xi.LingDaoLeiXing = Convert.ToInt64(this.strLeiXingDaiMa);
                    }
                    if (this.strMiaoShu != "")
                    {
                        xi.MiaoShu = this.strMiaoShu.ToString();
                    }
                    if (this.strCiXu != "")
                    {
                        xi.CiXu = Convert.ToInt16(this.strCiXu);
                    }
                    str = xi.SaveData();
                }
            }
            catch (Exception exception)
            {
                str = exception.Message.ToString();
            }
            return str;
        }
    }
}

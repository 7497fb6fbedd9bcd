/*
 * Adds, changes or deletes one record through CLDRC_LingDaoLeiXingMiaoShuXinXi, depending on the
 * posted CommandType. Page_Load reads the server identifier and the form fields. It then runs
 * SaveData for "save" or DeleteData for "delete"; any other value runs OpenData, which fills the
 * public string fields from the stored record. strCommandResult ends as "1" after a save, "2"
 * after a delete, and back at "0" whenever a step returns error text, which is also written to the
 * response. Each step builds its own manager object on strCurFuWuQiBiaoShi, so Page_Load sets that
 * field before calling any of them.
 */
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

        /// <summary>
        /// Returns the manager's error text. An empty id skips the call and returns "". There is no
        /// try/catch here, so exceptions reach Page_Load.
        /// </summary>
        private string DeleteData(string asHangBiaoShi)
        {
            string strErrInfo = "";
            CLDRC_LingDaoLeiXingMiaoShuXinXi objLDRC_LingDaoLeiXing = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
            if (asHangBiaoShi != "")
            {
                strErrInfo = objLDRC_LingDaoLeiXing.DeleteData(asHangBiaoShi);
            }
            return strErrInfo;
        }

        /// <summary>
        /// Runs before every command, so SaveData and DeleteData see the posted values; OpenData
        /// may later overwrite them with stored ones.
        /// </summary>
        public void GetRequestData()
        {
            this.strHangBiaoShi = this.GetRequestValue("HangBiaoShi");
            this.strLeiXingDaiMa = this.GetRequestValue("txtLeiXingDaiMa");
            this.strMiaoShu = this.GetRequestValue("txtMiaoShu");
            this.strCiXu = this.GetRequestValue("txtCiXu");
        }

        /// <summary>
        /// Loads the record named by strHangBiaoShi and copies its columns back into the fields as
        /// strings. With no id, nothing is loaded and the posted values stay. A non-numeric id
        /// makes Convert.ToInt64 throw, and that message is returned as the error text.
        /// </summary>
        private string OpenData()
        {
            string strErrInfo = "";
            try
            {
                CLDRC_LingDaoLeiXingMiaoShuXinXi objLDRC_LingDaoLeiXing = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
                if (this.strHangBiaoShi != "")
                {
                    strErrInfo = objLDRC_LingDaoLeiXing.OpenData(Convert.ToInt64(this.strHangBiaoShi));
                    if (strErrInfo == "")
                    {
                        this.strHangBiaoShi = objLDRC_LingDaoLeiXing.HangBiaoShi.ToString();
                        this.strLeiXingDaiMa = objLDRC_LingDaoLeiXing.LingDaoLeiXing.ToString();
                        this.strMiaoShu = objLDRC_LingDaoLeiXing.MiaoShu;
                        this.strCiXu = objLDRC_LingDaoLeiXing.CiXu.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                strErrInfo = exception.Message;
            }
            return strErrInfo;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Falls back to a fixed default identifier when the request gives none.
            this.strCurFuWuQiBiaoShi = this.GetRequestValue("FuWuQiBiaoShi");
            if ((this.strCurFuWuQiBiaoShi == null) || (this.strCurFuWuQiBiaoShi == ""))
            {
                this.strCurFuWuQiBiaoShi = "PRITATO_PuTongYingYong";
            }
            this.strCommandType = this.GetRequestValue("CommandType");
            this.GetRequestData();
            string strErrInfo = "";
            // The command is compared lower-cased, so "Save" and "SAVE" both take the save path.
            string strCommand = this.strCommandType.ToLower();
            if (strCommand == "save")
            {
                strErrInfo = this.SaveData();
                this.strCommandResult = "1";
            }
            else if (strCommand == "delete")
            {
                strErrInfo = this.DeleteData(this.strHangBiaoShi);
                this.strCommandResult = "2";
            }
            else
            {
                strErrInfo = this.OpenData();
            }
            this.strCommandType = "";
            // Error text overrides the result code, so a failed save or delete still ends as "0".
            if (strErrInfo != "")
            {
                Response.Write("错误:" + strErrInfo);
                this.strCommandResult = "0";
            }
        }

        /// <summary>
        /// Starts from the stored record when an id is posted, or from NewData otherwise. It then
        /// overwrites only the fields that were posted non-empty, so a blank input keeps the stored
        /// value. For example, txtCiXu "3" sets CiXu to 3 through Convert.ToInt16, while a value
        /// beyond the Int16 range throws and its message becomes the returned error. SaveData runs
        /// only when the open or new step returned no error.
        /// </summary>
        private string SaveData()
        {
            string strErrInfo = "";
            try
            {
                CLDRC_LingDaoLeiXingMiaoShuXinXi objLDRC_LingDaoLeiXing = new CLDRC_LingDaoLeiXingMiaoShuXinXi(this.strCurFuWuQiBiaoShi);
                if (this.strHangBiaoShi != "")
                {
                    strErrInfo = objLDRC_LingDaoLeiXing.OpenData(Convert.ToInt64(this.strHangBiaoShi));
                }
                else
                {
                    strErrInfo = objLDRC_LingDaoLeiXing.NewData();
                }
                if (strErrInfo == "")
                {
                    if (this.strHangBiaoShi != "")
                    {
                        objLDRC_LingDaoLeiXing.HangBiaoShi = Convert.ToInt64(this.strHangBiaoShi);
                    }
                    if (this.strLeiXingDaiMa != "")
                    {
                        objLDRC_LingDaoLeiXing.LingDaoLeiXing = Convert.ToInt64(this.strLeiXingDaiMa);
                    }
                    if (this.strMiaoShu != "")
                    {
                        objLDRC_LingDaoLeiXing.MiaoShu = this.strMiaoShu;
                    }
                    if (this.strCiXu != "")
                    {
                        objLDRC_LingDaoLeiXing.CiXu = Convert.ToInt16(this.strCiXu);
                    }
                    strErrInfo = objLDRC_LingDaoLeiXing.SaveData();
                }
            }
            catch (Exception exception)
            {
                strErrInfo = exception.Message;
            }
            return strErrInfo;
        }
    }
}

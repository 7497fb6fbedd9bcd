/*
 * Shows a week of schedule entries for one LingDaoLeiXing, arranged either by ArrRenYuan ids or by
 * ArrDept ids. Page_Load ends the response when UserBiaoShi is empty, then works out the week:
 * strSunday is its first day, and strStarTime, strEndTime and strSaturday bound the range. These
 * come from posted fields or from GetThisWeek applied to today. GetRiChengList builds a WHERE
 * clause and fills either ArrRenYuan through GetRenYuanBiaoShi or ArrDept through GetDeptBiaoShi,
 * together with option HTML for a selector. It passes them with strSunday to a
 * CShowLingDaoRiChengList method that renders strRiChengListHtml. Error text from the helpers and
 * the list calls is kept in sRet.
 */
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    using System;
    using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;
    using PRITATO.LingDaoRiCheng.Render.HuanYuan;
    using PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.Public;
    using System.Data;
    using System.Web;

    public class LingDaoRiChengShowList : Page
    {
        public string[] ArrDept = null;

        public string[] ArrRenYuan = null;

        public string strBiaoTi = "";

        public string strCurFuWuQiBiaoShi = "";

        public string strDayNum = "";

        public string strDeptHtml = "";

        public string strDWBiaoShi = "";

        public string strEndTime = "";

        public string strLingDaoLeiXing = "";

        public string strNav = "";

        public string strRenYuanBiaoShi = "";

        public string strRenYuanHtml = "";

        public string strRightBiaoShis = "";

        public string strRightDept = "";

        public string strRightType = "";

        public string strRiChengListHtml = "";

        public string strSaturday = "";

        public string strStarTime = "";

        public string strSunday = "";

        public string strType = "";

        public string strUserBiaoShi = "";

        public string strWhere = "";

        public string strXianShiFangShi = "";

        public string sRet = "";

        /// <summary>
        /// Sets strSunday to the Sunday on or before dtToday by stepping back one day for each
        /// weekday after Sunday, so a Wednesday goes back three days and a Sunday stays put. The
        /// result is DateTime.ToString() in the current culture's format, so callers parse it again
        /// with Convert.ToDateTime before formatting it as yyyy-MM-dd.
        /// </summary>
        private void GetThisWeek(DateTime dtToday)
        {
            switch (dtToday.DayOfWeek.ToString())
            {
                case "Sunday":
                    this.strSunday = dtToday.ToString();
                    return;

                case "Monday":
                    this.strSunday = dtToday.AddDays(-1).ToString();
                    return;

                case "Tuesday":
                    this.strSunday = dtToday.AddDays(-2).ToString();
                    return;

                case "Wednesday":
                    this.strSunday = dtToday.AddDays(-3).ToString();
                    return;

                case "Thursday":
                    this.strSunday = dtToday.AddDays(-4).ToString();
                    return;

                case "Friday":
                    this.strSunday = dtToday.AddDays(-5).ToString();
                    return;

                case "Saturday":
                    this.strSunday = dtToday.AddDays(-6).ToString();
                    return;
            }
            this.strSunday = dtToday.AddDays(-1).ToString();
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Without a user identifier, the page writes a message and Response.End stops the
            // request, so nothing below runs.
            this.strUserBiaoShi = this.UserBiaoShi;
            if ((this.strUserBiaoShi == null) || (this.strUserBiaoShi == ""))
            {
                Response.Write("获取不到用户标识！");
                Response.End();
            }
            // No default is applied when FuWuQiBiaoShi is missing.
            this.strCurFuWuQiBiaoShi = this.GetRequestValue("FuWuQiBiaoShi");
            this.strLingDaoLeiXing = this.GetRequestValue("LingDaoLeiXing");
            this.strNav = this.GetRequestValue("Nav");
            if ((this.strNav == null) || (this.strNav == ""))
            {
                this.strNav = "领导日程";
            }
            this.strStarTime = this.GetRequestValue("txtFindStarTime");
            this.strSaturday = this.GetRequestValue("hidEndDay");
            // With no start date typed in, the week comes from hidCurSunDay or from today. The
            // start is that week's Sunday, the end is six days later, and strSaturday gets that
            // same end date. Example: a Thursday goes back four days to Sunday, and the end is the
            // following Saturday.
            if ((this.strStarTime == null) || (this.strStarTime == ""))
            {
                this.strStarTime = this.GetRequestValue("hidCurSunDay");
                if ((this.strStarTime == null) || (this.strStarTime == ""))
                {
                    this.strStarTime = DateTime.Today.ToString("yyyy-MM-dd");
                }
                this.GetThisWeek(Convert.ToDateTime(this.strStarTime));
                this.strSunday = Convert.ToDateTime(this.strSunday).ToString("yyyy-MM-dd");
                this.strStarTime = this.strSunday;
                this.strEndTime = Convert.ToDateTime(this.strSunday).AddDays(6.0).ToString("yyyy-MM-dd");
                this.strSaturday = this.strEndTime;
            }
            else
            {
                // With a typed start date, GetThisWeek's result is replaced by hidCurSunDay, the
                // end is txtFindEndTime as posted, and strSaturday keeps hidEndDay. An unparseable
                // hidCurSunDay makes Convert.ToDateTime throw.
                this.GetThisWeek(Convert.ToDateTime(this.strStarTime));
                this.strSunday = this.GetRequestValue("hidCurSunDay");
                this.strSunday = Convert.ToDateTime(this.strSunday).ToString("yyyy-MM-dd");
                this.strEndTime = this.GetRequestValue("txtFindEndTime");
            }
            this.strBiaoTi = this.GetRequestValue("txtBiaoTi");
            this.strDayNum = this.GetRequestValue("hidDayNum");
            // hidDayNum shifts the week shown: strSunday becomes hidCurSunDay plus that many days,
            // and strSaturday six days after it. So "7" moves one week forward and "-7" one week
            // back. This step runs after both branches above and overrides their strSunday and
            // strSaturday.
            if ((this.strDayNum != null) && (this.strDayNum != ""))
            {
                this.strSunday = this.GetRequestValue("hidCurSunDay");
                this.strSunday = Convert.ToDateTime(this.strSunday).AddDays(Convert.ToDouble(this.strDayNum)).ToString("yyyy-MM-dd");
                this.strSaturday = Convert.ToDateTime(this.strSunday).AddDays(6.0).ToString("yyyy-MM-dd");
            }
            // Rendering is driven by strSunday; strStarTime and strEndTime are not part of the
            // WHERE clause built there.
            this.GetRiChengList(this.strLingDaoLeiXing);
        }

        /// <summary>
        /// Reads rows with JiLuLeiXing 0 for the given type, limited to the ids in RightDept, which
        /// is placed inside an in( ) list. An empty RightDept adds " and 1=2", so no rows come
        /// back. For each row it appends an option to strDeptHtml, HTML-encoding the name and
        /// marking the row whose BiaoShi equals DeptBiaoShi as selected. ArrDept holds only
        /// DeptBiaoShi when one is chosen, every returned BiaoShi when it is "-1", and an empty
        /// array when no rows match. An exception sets sRet and returns its message.
        /// </summary>
        private string GetDeptBiaoShi(string LingDaoLeiXing, string DeptBiaoShi, string RightDept)
        {
            try
            {
                string strErrInfo = "";
                string asCols = "BiaoShi,RenYuanBiaoShi,MingCheng";
                string asWhere = "LingDaoLeiXing=" + LingDaoLeiXing + " and JiLuLeiXing=0  ";
                if ((RightDept != null) && (RightDept != ""))
                {
                    asWhere = asWhere + " and BiaoShi in(" + RightDept + ")";
                }
                else
                {
                    asWhere = asWhere + " and 1=2";
                }
                DataSet dstJueSe = new CLDRC_QuanXianJueSes(this.strCurFuWuQiBiaoShi).GetDataSet(asCols, asWhere, "");
                if ((dstJueSe != null) && (dstJueSe.Tables[0].Rows.Count > 0))
                {
                    DataRowCollection rows = dstJueSe.Tables[0].Rows;
                    // A chosen id goes into ArrDept even if it is not among the returned rows.
                    if (DeptBiaoShi != "-1")
                    {
                        this.ArrDept = new string[1];
                        this.ArrDept[0] = DeptBiaoShi;
                    }
                    else
                    {
                        this.ArrDept = new string[rows.Count];
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (rows[i]["BiaoShi"].ToString() == DeptBiaoShi)
                        {
                            this.strDeptHtml = this.strDeptHtml + "<option value=" + rows[i]["BiaoShi"].ToString() + " selected>" + HttpUtility.HtmlEncode(rows[i]["MingCheng"].ToString()) + "</option>";
                        }
                        else
                        {
                            this.strDeptHtml = this.strDeptHtml + "<option value=" + rows[i]["BiaoShi"].ToString() + " >" + HttpUtility.HtmlEncode(rows[i]["MingCheng"].ToString()) + "</option>";
                        }
                        if (DeptBiaoShi == "-1")
                        {
                            this.ArrDept[i] = rows[i]["BiaoShi"].ToString();
                        }
                    }
                }
                else
                {
                    this.ArrDept = new string[0];
                }
                return strErrInfo;
            }
            catch (Exception exception)
            {
                this.sRet = exception.Message;
                return this.sRet;
            }
        }

        /// <summary>
        /// Follows the same pattern for rows with JiLuLeiXing 1, without the RightDept limit,
        /// building strRenYuanHtml. ArrRenYuan gets only the chosen RenYuanBiaoShi, or every
        /// returned RenYuanBiaoShi when the value is "-1". When no rows come back, ArrRenYuan is
        /// not assigned and stays null.
        /// </summary>
        private string GetRenYuanBiaoShi(string LingDaoLeiXing, string RenYuanBiaoShi)
        {
            try
            {
                string strErrInfo = "";
                string asCols = "RenYuanBiaoShi,MingCheng";
                string asWhere = "LingDaoLeiXing=" + LingDaoLeiXing + " and JiLuLeiXing=1";
                DataSet dstJueSe = new CLDRC_QuanXianJueSes(this.strCurFuWuQiBiaoShi).GetDataSet(asCols, asWhere, "");
                if ((dstJueSe != null) && (dstJueSe.Tables[0].Rows.Count > 0))
                {
                    DataRowCollection rows = dstJueSe.Tables[0].Rows;
                    if (RenYuanBiaoShi != "-1")
                    {
                        this.ArrRenYuan = new string[1];
                        this.ArrRenYuan[0] = RenYuanBiaoShi;
                    }
                    else
                    {
                        this.ArrRenYuan = new string[rows.Count];
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (rows[i]["RenYuanBiaoShi"].ToString() == RenYuanBiaoShi)
                        {
                            this.strRenYuanHtml = this.strRenYuanHtml + "<option value=" + rows[i]["RenYuanBiaoShi"].ToString() + " selected>" + HttpUtility.HtmlEncode(rows[i]["MingCheng"].ToString()) + "</option>";
                        }
                        else
                        {
                            this.strRenYuanHtml = this.strRenYuanHtml + "<option value=" + rows[i]["RenYuanBiaoShi"].ToString() + " >" + HttpUtility.HtmlEncode(rows[i]["MingCheng"].ToString()) + "</option>";
                        }
                        if (RenYuanBiaoShi == "-1")
                        {
                            this.ArrRenYuan[i] = rows[i]["RenYuanBiaoShi"].ToString();
                        }
                    }
                }
                return strErrInfo;
            }
            catch (Exception exception)
            {
                this.sRet = exception.Message;
                return this.sRet;
            }
        }

        /// <summary>
        /// Builds strWhere from JiLuZhuangTai=1 and the type, adds the title search, then picks the
        /// selector and renderer by LingDaoLeiXing. A type other than "0", "1" or "2" renders
        /// nothing and returns the still-empty strRiChengListHtml. The HTML is copied only when the
        /// renderer returns empty error text.
        /// </summary>
        private string GetRiChengList(string LingDaoLeiXing)
        {
            CShowLingDaoRiChengList list = new CShowLingDaoRiChengList(this.Context, this.strCurFuWuQiBiaoShi);
            this.strWhere = " JiLuZhuangTai=1 and LingDaoLeiXing=" + LingDaoLeiXing;
            if ((this.strBiaoTi != null) && (this.strBiaoTi != ""))
            {
                // Single quotes in the title are doubled before going into the LIKE pattern, so
                // a'b becomes '%a''b%'.
                this.strWhere = this.strWhere + " and RiChengZhuTi like '%" + this.strBiaoTi.Replace("'", "''") + "%'";
            }
            this.strRightType = "1";
            switch (LingDaoLeiXing)
            {
                // Types "0" and "2" take the ArrRenYuan path. A missing RenYuanBiaoShi becomes
                // "-1", which selects every returned id. SelFangShi "1" uses ShowJiTuanList; any
                // other value uses ShowJiTuanWeekList.
                case "0":
                    this.strRenYuanBiaoShi = this.GetRequestValue("RenYuanBiaoShi");
                    if ((this.strRenYuanBiaoShi == null) || (this.strRenYuanBiaoShi == ""))
                    {
                        this.strRenYuanBiaoShi = "-1";
                    }
                    this.GetRenYuanBiaoShi(this.strLingDaoLeiXing, this.strRenYuanBiaoShi);
                    this.strXianShiFangShi = this.GetRequestValue("SelFangShi");
                    if (this.strXianShiFangShi == "1")
                    {
                        this.sRet = list.ShowJiTuanList(this.strWhere, this.strSunday, this.ArrRenYuan, this.strRightBiaoShis);
                    }
                    else
                    {
                        this.sRet = list.ShowJiTuanWeekList(this.strWhere, this.strSunday, this.ArrRenYuan, this.strRightBiaoShis);
                    }
                    if (this.sRet == "")
                    {
                        this.strRiChengListHtml = list.strLingDaoHtml;
                    }
                    break;

                // Type "1" takes the ArrDept path. DWBiaoShi defaults to "-1", selecting every
                // permitted id, and the permitted ids come from GetUserQuanXianDeptBiaoShi for
                // this server identifier.
                case "1":
                    this.strDWBiaoShi = this.GetRequestValue("DWBiaoShi");
                    if ((this.strDWBiaoShi == null) || (this.strDWBiaoShi == ""))
                    {
                        this.strDWBiaoShi = "-1";
                    }
                    this.strRightDept = this.GetUserQuanXianDeptBiaoShi(this.strCurFuWuQiBiaoShi);
                    this.GetDeptBiaoShi(this.strLingDaoLeiXing, this.strDWBiaoShi, this.strRightDept);
                    // This path has no SelFangShi choice and always calls ShowJiTuanDeptWeekList.
                    this.sRet = list.ShowJiTuanDeptWeekList(this.strWhere, this.strSunday, this.ArrDept, this.strRightBiaoShis);
                    if (this.sRet == "")
                    {
                        this.strRiChengListHtml = list.strLingDaoHtml;
                    }
                    break;

                case "2":
                    this.strRenYuanBiaoShi = this.GetRequestValue("RenYuanBiaoShi");
                    if ((this.strRenYuanBiaoShi == null) || (this.strRenYuanBiaoShi == ""))
                    {
                        this.strRenYuanBiaoShi = "-1";
                    }
                    this.GetRenYuanBiaoShi(this.strLingDaoLeiXing, this.strRenYuanBiaoShi);
                    this.strXianShiFangShi = this.GetRequestValue("SelFangShi");
                    if (this.strXianShiFangShi == "1")
                    {
                        this.sRet = list.ShowJiTuanList(this.strWhere, this.strSunday, this.ArrRenYuan, this.strRightBiaoShis);
                    }
                    else
                    {
                        this.sRet = list.ShowJiTuanWeekList(this.strWhere, this.strSunday, this.ArrRenYuan, this.strRightBiaoShis);
                    }
                    if (this.sRet == "")
                    {
                        this.strRiChengListHtml = list.strLingDaoHtml;
                    }
                    break;
            }
            return this.strRiChengListHtml;
        }
    }
}

/*
 * Edits schedule records: Page_Load copies the posted form into the public string fields through
 * GetRequestData, then CommandType picks the action. On "save" it deletes the record named by
 * HangBiaoShi. If that delete returned no error, it calls SaveData once per id in the
 * comma-separated txtRenYuanBiaoShi, and each call inserts a new record together with its
 * view-permission rows from HidChaKang. On "delete" it only runs DeleteData, and on anything else
 * it runs OpenData, which fills the same fields from the stored record and builds the radio and
 * option HTML. Helpers report failure by returning a non-empty message string, which Page_Load
 * concatenates, writes to the response and signals through strCommandResult.
 */
using System;
using System.Data;
using PRITATO.LingDaoRiCheng.Manager.LingDaoRiCheng;

using PRITATO.LingDaoRiCheng.Manager.Base;

/// <summary>
/// LingDaoRiChengXinXi_Edit 的摘要说明。
/// </summary>
namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng
{
    /// <summary>
    /// Each request gets a fresh page instance, so the fields below start at their initializers and
    /// are filled only by Page_Load and the helpers it calls; strCurFuWuQiBiaoShi must be set
    /// before any helper runs, since each passes it to a manager or CDBBase constructor.
    /// </summary>
    public class LingDaoRiChengXinXi_Edit : Public.Page
    {
        /// <summary>
        /// Comma-separated ids; on save each element becomes its own new record, so one edit with
        /// two ids leaves two records in place of the old one.
        /// </summary>
        public string strRenYuanBiaoShis = "";
        /// <summary>
        /// Value posted from selDept; SaveData treats "-1" as no selection and leaves
        /// QuanXianDanWeiBiaoShi as NewData set it.
        /// </summary>
        public string strDwBiaoShi = "";
        public string strCurFuWuQiBiaoShi = "";
        /// <summary>
        /// Id of the record being edited; when empty, save inserts without deleting and OpenData
        /// loads nothing.
        /// </summary>
        public string strHangBiaoShi="";
        public string strBiaoShi="";
        public string strKaiShiShiJian="";
        public string strJieShuShiJian="";
        public string strShiYouBiaoShi="";
        public string strNeiRong="";
        public string strLingDaoMingChengs="";
        public string strLingDaoBiaoShis = "";
        public string strDiDian="";
        public string strZhuangTai="";
        public string strMiaoShu="";
        public string strCiXu="";
        public string strCommandType="";
        /// <summary>
        /// Outcome code: stays "0" for an open, becomes "1" after save and "2" after delete, and is
        /// forced back to "0" whenever any helper returned an error.
        /// </summary>
        public string strCommandResult="0";
        public string strNav="";
        /// <summary>
        /// Radio inputs built by GetRiChengShiYou; their name radShiYou is the field GetRequestData
        /// reads back into strShiYouBiaoShi on the next post.
        /// </summary>
        public string strShiYouHtml="";
        //strLingDaoLeiXing 1:为领导人员类型，2：值班值守人员类型，3：秘书日程类型
        public string strLingDaoLeiXing = "";
        public string strRetValue = "";
        /// <summary>
        /// Option tags from GetDeptInfo, filled only when strLingDaoLeiXing is "1"; the chosen
        /// option comes back as selDept.
        /// </summary>
        public string strDeptHtml = "";
        /// <summary>
        /// Comma-separated ids of view-permission targets; posted as HidChaKang and split by
        /// SaveData, or rebuilt by GetChaKangRenYuan when a record is opened.
        /// </summary>
        public string strHidChaKang="";
        /// <summary>
        /// Display names matching strHidChaKang entry for entry, joined with commas.
        /// </summary>
        public string strChaKang = "";
        /// <summary>
        /// One type applied to all view-permission rows of a record; when opening it is taken from
        /// the first stored row.
        /// </summary>
        public string strCaoZuoDuiXiangLeiXing = "";
        public string strJueSeType="";
        public string strUserBiaoShi="";

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            strNav = GetRequestValue("Nav");
            strLingDaoLeiXing = GetRequestValue("LingDaoLeiXing");

            strCurFuWuQiBiaoShi = GetRequestValue("FuWuQiBiaoShi");
            if (strCurFuWuQiBiaoShi == null || strCurFuWuQiBiaoShi == "")
            {
                strCurFuWuQiBiaoShi = "PRITATO_PuTongYingYong";
            }

            strCommandType = GetRequestValue("CommandType");
            strJueSeType = GetRequestValue("JueSeType");
            strUserBiaoShi = UserBiaoShi;
            // Must run before the switch, because save and delete act on the form values it copies
            // into the fields.
            GetRequestData();
            string strResult = "";
            string[] arrLingDao;
            // Any CommandType other than save or delete, including an empty one, opens the record
            // for display.
            switch (strCommandType.ToLower())
            {
                case "save":
                    // An edit is stored as delete-then-reinsert: the old row goes first, and a
                    // failed delete, such as the refusal for another user's schedule, stops any
                    // insert.
                    if (strHangBiaoShi != null && strHangBiaoShi != "")
                    {
                        strResult = DeleteData(strHangBiaoShi);
                    }
                    if (strResult == "" && strRenYuanBiaoShis != null && strRenYuanBiaoShis != "")
                    {
                        // Example: "12,15" gives two SaveData calls, one record for 12 and one for
                        // 15; their messages are concatenated, so a failure for 15 is still
                        // reported after 12 was saved.
                        arrLingDao = strRenYuanBiaoShis.Split(',');
                        for (int index = 0; index < arrLingDao.Length; index++)
                        {
                            strResult = strResult + SaveData(arrLingDao[index]);
                        }
                    }
                    // Set even when errors came back; the check below resets it to "0".
                    strCommandResult = "1";
                    break;
                case "delete":
                    strResult = DeleteData(strHangBiaoShi);
                    strCommandResult = "2";
                    break;
                default:
                    strResult = OpenData();
                    break;
            }
            strCommandType = "";
            // Any non-empty message, including several concatenated SaveData messages, is written
            // to the response and overrides the result code.
            if (strResult != "")
            {
                Response.Write("错误:" + strResult);
                strCommandResult = "0";
            }
		
        }


        /// <summary>
        /// Overwrites the fields with the posted values, so OpenData and GetChaKangRenYuan, which
        /// run later, start from these request values.
        /// </summary>
        public void GetRequestData()
        {

            strZhuangTai = GetRequestValue("ZhuangTai");
            strRenYuanBiaoShis = GetRequestValue("txtRenYuanBiaoShi");
            strHangBiaoShi = GetRequestValue("HangBiaoShi");
            strKaiShiShiJian=GetRequestValue("txtKaiShiShiJian");
            strJieShuShiJian=GetRequestValue("txtJieShuShiJian");
            strShiYouBiaoShi=GetRequestValue("radShiYou");
            strNeiRong=GetRequestValue("txtNeiRong");
            strLingDaoMingChengs=GetRequestValue("txtMingCheng");
            strDiDian=GetRequestValue("txtDiDian");
            strMiaoShu=GetRequestValue("txtMiaoShu");
            strCiXu=GetRequestValue("txtCiXu");
            strDwBiaoShi = GetRequestValue("selDept");
            strHidChaKang = GetRequestValue("HidChaKang");

            strCaoZuoDuiXiangLeiXing = GetRequestValue("CaoZuoDuiXiangLeiXing");
        }


        /// <summary>
        /// Loads the record named by strHangBiaoShi into the fields and builds the radio and option
        /// HTML; with an empty id it skips the load, so the radio list checks its first entry. A
        /// non-numeric id makes Convert.ToInt64 throw, and the catch returns the exception message
        /// instead.
        /// </summary>
        private string OpenData()
        {
            string strResult="";
            try
            {
                CLDRC_RiChengXinXi riChengXinXi = new CLDRC_RiChengXinXi(strCurFuWuQiBiaoShi);
                CDBBase DBBase = new CDBBase(strCurFuWuQiBiaoShi);
                if (strHangBiaoShi != "")
                {
                    strResult = riChengXinXi.OpenData(Convert.ToInt64(strHangBiaoShi));
                    if (strResult == "")
                    {
                        strHangBiaoShi = riChengXinXi.HangBiaoShi.ToString();
                        // A stored record holds a single RenYuanBiaoShi, so opening one yields a
                        // one-element list here.
                        strRenYuanBiaoShis = riChengXinXi.RenYuanBiaoShi.ToString();
                        strKaiShiShiJian=riChengXinXi.KaiShiShiJian;
                        strJieShuShiJian=riChengXinXi.JieShiShiJian;
                        strShiYouBiaoShi=riChengXinXi.ShiYouBiaoShi.ToString();
                        strNeiRong=riChengXinXi.RiChengZhuTi;
                        strLingDaoBiaoShis = riChengXinXi.RenYuanBiaoShi.ToString();
                        strLingDaoMingChengs = DBBase.GetRenYuanMingCheng(strLingDaoBiaoShis, 2, false);
                        strDiDian = riChengXinXi.DiDian;
                        strMiaoShu = riChengXinXi.MiaoShu;
                        strCiXu = riChengXinXi.CiXu.ToString();
                        // Return value is ignored; the method fills strHidChaKang, strChaKang and
                        // strCaoZuoDuiXiangLeiXing directly.
                        GetChaKangRenYuan(strHangBiaoShi);
                    }
                }
                // Runs for new and existing records alike; an empty strShiYouBiaoShi checks the
                // first radio.
                strShiYouHtml = GetRiChengShiYou(strShiYouBiaoShi);
                if (strLingDaoLeiXing == "1")
                {
                    // For a new entry no record was opened, so the preselected option is whatever
                    // the fresh object holds in QuanXianDanWeiBiaoShi.
                    strDeptHtml = GetDeptInfo(riChengXinXi.QuanXianDanWeiBiaoShi.ToString());
                }
                DBBase = null;
                riChengXinXi = null;
            }
            catch (Exception err)
            {
                strResult = err.Message;
            }
            return strResult;
        }

        
        /// <summary>
        /// Inserts one record for one id from the comma list, copying only non-empty form fields so
        /// empty ones keep the values NewData set, then replaces the view-permission rows for that
        /// record. Returns "" on success, otherwise the manager messages or a caught exception
        /// message, for example from a non-numeric CiXu.
        /// </summary>
        private string SaveData(string strRenYuanBiaoShi)
        {
            string strResult = "";
            try
            {
                CLDRC_RiChengXinXi riChengXinXi = new CLDRC_RiChengXinXi(strCurFuWuQiBiaoShi);
                strResult = riChengXinXi.NewData();
                if (strResult == "")
                {
                    // An empty element, such as after a trailing comma, still saves a record but
                    // leaves RenYuanBiaoShi and ShenPiRen unset.
                    if (strRenYuanBiaoShi != "")
                    {
                        riChengXinXi.RenYuanBiaoShi = Convert.ToInt64(strRenYuanBiaoShi);
                        riChengXinXi.ShenPiRen = strRenYuanBiaoShi;
                    }
                    if (strLingDaoLeiXing != "") riChengXinXi.LingDaoLeiXing = Convert.ToInt64(strLingDaoLeiXing);
                    if (strKaiShiShiJian != "") riChengXinXi.KaiShiShiJian = strKaiShiShiJian;
                    if (strJieShuShiJian != "") riChengXinXi.JieShiShiJian = strJieShuShiJian;
                    if (strShiYouBiaoShi != "") riChengXinXi.ShiYouBiaoShi = Convert.ToInt64(strShiYouBiaoShi);
                    if (strNeiRong != "") riChengXinXi.RiChengZhuTi = strNeiRong;
                    
                    if (strDiDian != "") riChengXinXi.DiDian = strDiDian;
                    if (strMiaoShu != "") riChengXinXi.MiaoShu = strMiaoShu;
                    if (strCiXu != "") riChengXinXi.CiXu = Convert.ToInt64(strCiXu);
                    if (strDwBiaoShi != "-1")
                    {
                        riChengXinXi.QuanXianDanWeiBiaoShi = Convert.ToInt64(strDwBiaoShi);
                    }
                    // Unlike the fields above, this is converted unconditionally, so an empty
                    // ZhuangTai throws FormatException and the record is not saved; the caught
                    // message is returned.
                    riChengXinXi.JiLuZhuangTai = Convert.ToInt64(strZhuangTai);
                    // Publication time is stamped only for status "1".
                    if (strZhuangTai == "1")
                    {
                        riChengXinXi.FaBuShiJian = DateTime.Now.ToString();
                    }
                    riChengXinXi.SheZhiRenBiaoShi = Convert.ToInt64(UserBiaoShi);
                    riChengXinXi.SheZhiRenMingCheng = UserName;
                    riChengXinXi.SheZhiShiJian = DateTime.Now.ToString();
                    strResult = riChengXinXi.SaveData();
                    // Permission rows are written only after the schedule save returned no error,
                    // and they are keyed by riChengXinXi.HangBiaoShi as read after SaveData.
                    if (strResult == "" && strHidChaKang != null && strHidChaKang != "")
                    {
                        Int64 i64RiChengBiaoShi = riChengXinXi.HangBiaoShi;
                        CLDRC_RiChengChaKanShouQuan riChengChaKanShouQuan = new CLDRC_RiChengChaKanShouQuan(strCurFuWuQiBiaoShi);
                        // Clears any rows already tied to this record first; its message seeds
                        // strResult, and each row save below appends to it.
                        strResult = riChengChaKanShouQuan.DeleteDataByRiChengBiaoShi(i64RiChengBiaoShi.ToString());
                        string[] chaKangRenYuan = strHidChaKang.Split(',');
                        for (int i = 0; i < chaKangRenYuan.Length; i++)
                        {
                            // NewData is called per element so each id becomes its own row on the
                            // same manager object.
                            riChengChaKanShouQuan.NewData();
                            riChengChaKanShouQuan.CaoZuoDuiXiangBiaoShi = Convert.ToInt64(chaKangRenYuan[i]);
                            riChengChaKanShouQuan.CaoZuoDuiXiangLeiXing = Convert.ToInt64(strCaoZuoDuiXiangLeiXing);
                            riChengChaKanShouQuan.RiChengBiaoShi = i64RiChengBiaoShi;
                            riChengChaKanShouQuan.SheZhiRenBiaoShi = Convert.ToInt64(UserBiaoShi);
                            riChengChaKanShouQuan.SheZhiRenMingCheng = UserName;
                            riChengChaKanShouQuan.SheZhiShiJian = DateTime.Now.ToString();

                            // Order is 1-based by position in HidChaKang: "7,9" stores 7 with CiXu
                            // 1 and 9 with CiXu 2.
                            riChengChaKanShouQuan.CiXu = i + 1;
                            strResult = strResult + riChengChaKanShouQuan.SaveData();
                        }
                        riChengChaKanShouQuan = null;
                    }
                }
            }
            catch (Exception err)
            {
                strResult = err.Message;
            }
            return strResult;
        }

        /// <summary>
        /// Deletes one record by id. Returns "" for an empty or non-numeric id without touching
        /// storage, and a fixed refusal message when IsOtherUsersRiCheng reports true.
        /// </summary>
        private string DeleteData(string asHangBiaoShi)
        {
            string strResult = "";
            CLDRC_RiChengXinXi riChengXinXi = new CLDRC_RiChengXinXi(strCurFuWuQiBiaoShi);
            if (asHangBiaoShi != "")
            {
                long hangBiaoShi;
                if (!long.TryParse(asHangBiaoShi, out hangBiaoShi))
                    return "";
                if (IsOtherUsersRiCheng(riChengXinXi, hangBiaoShi))
                    return "只能删除本人的日程！";
                // Passes the parsed number back as text, so the manager receives canonical digits,
                // e.g. "007" becomes "7".
                strResult = riChengXinXi.DeleteData(hangBiaoShi.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Builds one radio input per row of the unfiltered list. It checks the row whose BiaoShi
        /// equals the argument, or the first row when the argument is empty, and checks none if a
        /// non-empty argument matches no row. Example: rows 3 and 5 with argument "5" check the
        /// second input; no rows gives "".
        /// </summary>
        private string GetRiChengShiYou(string BiaoShi)
        {
            string strValue = "";
            DataSet dsTree = new DataSet();
            CLDRC_ShiYouJiChuXinXis shiYouJiChuXinXis = new CLDRC_ShiYouJiChuXinXis(strCurFuWuQiBiaoShi);
            dsTree = shiYouJiChuXinXis.GetDataSet("");
            if (dsTree != null && dsTree.Tables[0].Rows.Count > 0)
            {

                DataRowCollection rowCol = dsTree.Tables[0].Rows;

                for (int index = 0; index < rowCol.Count; index++)
                {
                    if (BiaoShi != null && BiaoShi != "")
                    {
                        if (rowCol[index]["BiaoShi"].ToString() == BiaoShi)
                        {
                            strValue = strValue + "<input type=radio value=" + rowCol[index]["BiaoShi"].ToString() + " checked name=radShiYou >" + rowCol[index]["MingCheng"].ToString() +"&nbsp;";
                        }
                        else
                        {
                            strValue = strValue + "<input type=radio value=" + rowCol[index]["BiaoShi"].ToString() + " name=radShiYou  >" + rowCol[index]["MingCheng"].ToString() +"&nbsp;";
                        }
                    }
                    else
                    {
                        //默认选择第一个
                        if (index == 0)
                        {
                            strValue = strValue + "<input type=radio value=" + rowCol[index]["BiaoShi"].ToString() + " name=radShiYou checked>" + rowCol[index]["MingCheng"].ToString() +"&nbsp;";
                        }
                        else
                        {
                            strValue = strValue + "<input type=radio value=" + rowCol[index]["BiaoShi"].ToString() + " name=radShiYou  >" + rowCol[index]["MingCheng"].ToString() +"&nbsp;";
                        }
                    }


                }
            }
            return strValue;
        }

        /// <summary>
        /// 权限角色定义，获取部门信息
        /// </summary>
        /// <param name="BiaoShi"></param>
        /// <returns></returns>
        private string GetDeptInfo(string BiaoShi)
        {
            string strValue = "";
            string strWhereClause = "";
            // Only rows with LingDaoLeiXing 1 and JiLuLeiXing 0 are offered.
            strWhereClause = " LingDaoLeiXing=1 and JiLuLeiXing=0";

            //根据用户权限取得日程想看的权限：用户在各部门的角色行所属的部门
            string strRenGuanXiBiaoShis = GetUserQuanXianDeptBiaoShi(strCurFuWuQiBiaoShi);

            // An empty id list means no restriction: every matching row is listed, not none.
            if (strRenGuanXiBiaoShis != "")
            {
                strWhereClause = strWhereClause + " and BiaoShi in(" + strRenGuanXiBiaoShis + ")";
            }

            DataSet dsTree = new DataSet();
            CLDRC_QuanXianJueSes quanXianJueSe = new CLDRC_QuanXianJueSes(strCurFuWuQiBiaoShi);
            dsTree = quanXianJueSe.GetDataSet(strWhereClause);
            if (dsTree != null && dsTree.Tables[0].Rows.Count > 0)
            {

                DataRowCollection rowCol = dsTree.Tables[0].Rows;

                for (int index = 0; index < rowCol.Count; index++)
                {

                    // The option whose BiaoShi equals the argument is preselected; display names
                    // are HTML-encoded.
                    if (rowCol[index]["BiaoShi"].ToString() == BiaoShi)
                    {
                        strValue = strValue + "<option value=" + rowCol[index]["BiaoShi"].ToString() + " selected>" + System.Web.HttpUtility.HtmlEncode(rowCol[index]["MingCheng"].ToString()) + "</option>";
                    }
                    else
                    {
                        strValue = strValue + "<option value=" + rowCol[index]["BiaoShi"].ToString() + ">" + System.Web.HttpUtility.HtmlEncode(rowCol[index]["MingCheng"].ToString()) + "</option>";
                    }


                }
            }
            return strValue;
        }



        /// <summary>
        /// 获取日程查看权限
        /// </summary>
        /// <param name="RiChengBiaoShi"></param>
        /// <returns></returns>
        private string GetChaKangRenYuan(string RiChengBiaoShi)
        {
            string strValue = "";
            string strWhereClause = "";
            // Loads every view-permission row stored for the given record id.
            strWhereClause = " RiChengBiaoShi=" + RiChengBiaoShi;
            DataSet dsTree = new DataSet();
            CLDRC_RiChengChaKanShouQuans riChengChaKanShouQuans = new CLDRC_RiChengChaKanShouQuans(strCurFuWuQiBiaoShi);
            dsTree = riChengChaKanShouQuans.GetDataSet(strWhereClause);
            string strAdd = "";
            CDBBase DBBase = new CDBBase(strCurFuWuQiBiaoShi);
            if (dsTree != null && dsTree.Tables[0].Rows.Count > 0)

            {
                DataRowCollection rowCol = dsTree.Tables[0].Rows;
                // The type for the whole set is taken from the first row only.
                strCaoZuoDuiXiangLeiXing = rowCol[0]["CaoZuoDuiXiangLeiXing"].ToString();
                for (int index = 0; index < rowCol.Count; index++)
                {
                    // Appends to the HidChaKang value GetRequestData left; strAdd puts a comma
                    // before every entry but the first, so rows 7 and 9 give "7,9".
                    strHidChaKang = strHidChaKang + strAdd + rowCol[index]["CaoZuoDuiXiangBiaoShi"].ToString();
                    // Each name is looked up with that row's own type, and names stay aligned with
                    // the ids in strHidChaKang.
                    strChaKang = strChaKang + strAdd + DBBase.GetRenYuanMingCheng(rowCol[index]["CaoZuoDuiXiangBiaoShi"].ToString(), Convert.ToInt32(rowCol[index]["CaoZuoDuiXiangLeiXing"]),false);
                    strAdd = ",";
                }
            }
            // Always ""; callers use the fields it fills.
            return strValue;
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

/*
 * Base class for the pages. Its constructor hooks a Load handler that calls CheckUserIdentity;
 * because the constructor runs before a derived page's OnInit, this check runs ahead of the
 * derived Page_Load. Session-backed properties store user data under fixed Cache: keys. Shared
 * helpers read request values, check ORDER BY fragments, encode text, and query the role, unit,
 * group and viewing-grant tables through the Manager classes and CDBBase. Those queries build
 * comma- or star-joined id lists that callers use in further conditions.
 */
using System.Web;
using System.Web.UI;
using System.Text;
using System;

namespace PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.Public
{
	/// <summary>
	/// 页面基类，负责用户身份检查并提供公共方法。
	/// </summary>
	public class Page : System.Web.UI.Page
	{
		//和Sesion相对应的常量名
		private const string USERCODE="Cache:UserCode";
		/// <summary>
		/// Each constant names one Session slot, and a property's getter and setter must use the
		/// same constant.
		/// </summary>
		private const string USERBIAOSHI="Cache:UserBiaoShi";
		private const string USERPWD="Cache:UserPWD";
		private const string USERNAME="Cache:UserName";
		private const string USERNAMETITLE="Cache:UserTitle";
		private const string USERJIEDIANBIAOSHI="Cache:UserJieDianBiaoShi";
		private const string USERDEPT="Cache:UserDept";
		private const string ZUBIEBIAOSHI="Cache:ZuBieBiaoShi";
		private const string USERTYPE="Cache:UserType";
		private const string USERSTYLE="Cache:UserStyle";
		private const string USERWANGZHAN="Cache:UserWangZhan";
		private const string USERWEBSTYLE="Cache:UserWebStyle";
		private const string TOPBUSYCATOADMIN="Cache:TopBusyCatoAdmin";

		public Page()
		{
			this.Load+=new System.EventHandler(Page_Load);
		}
		//页登陆事件，这里主设做用户权限判断
		private void Page_Load(object sender, System.EventArgs e)
		{
			CheckUserIdentity();
		}
		/// <summary>
		/// 顶级AdminCat
		/// </summary>
		public string TopBusyCatoAdmin
		{
			get
			{
				if (Session[TOPBUSYCATOADMIN]==null) return "";
				return Session[TOPBUSYCATOADMIN].ToString();
		
			}
			set
			{
				Session[TOPBUSYCATOADMIN]=value;
			}
		}

		/// <summary>
		/// 用户代码
		/// </summary>
		public string UserCode
		{
			get
			{
				// Several getters fall back to fixed non-empty defaults when the slot is null,
				// while UserBiaoShi, UserName, UserDept, UserJieDianBiaoShi and TopBusyCatoAdmin
				// fall back to "".
				if (Session[USERCODE]==null) return "demo_user";
				return Session[USERCODE].ToString();
			}
			set
			{
				Session[USERCODE]=value;


			}
		}

		/// <summary>
		/// 用户标识
		/// </summary>
		public string UserBiaoShi
		{
			get
			{
				// An empty result here is exactly what CheckUserIdentity treats as not logged in.
				if (Session[USERBIAOSHI]!=null) 
					return Session[USERBIAOSHI].ToString();
				else
					return "";
			}
			set
			{
				Session[USERBIAOSHI]=value;


			}
		}

		/// <summary>
		/// 用户密码
		/// </summary>
		public string UserPassWord
		{
			get
			{
				if (Session[USERPWD]==null)
					return "PASSWORD_PLACEHOLDER";
				return Session[USERPWD].ToString();
			}
			set
			{

				Session[USERPWD]=value;
			}
		}

		/// <summary>
		/// 用户姓名
		/// </summary>
		public string UserName
		{
			get
			{
				if (Session[USERNAME]==null) return "";
				return Session[USERNAME].ToString();
			}
			set
			{
				Session[USERNAME]=value;

			}
		}

		/// <summary>
		/// 用户职务
		/// </summary>
		public string UserTitle
		{
			get
			{
				if (Session[USERNAMETITLE]==null)  return "处长";
				return Session[USERNAMETITLE].ToString();
			}
			set
			{
				Session[USERNAMETITLE]=value;

			}
		}


		/// <summary>
		/// 用户节点标识
		/// </summary>
		public string UserJieDianBiaoShi
		{
			get
			{
				if (Session[USERJIEDIANBIAOSHI]!=null) 
					return Session[USERJIEDIANBIAOSHI].ToString();
				else
					return "";
			}
			set
			{
				Session[USERJIEDIANBIAOSHI]=value;

			}
		}


		/// <summary>
		/// 用户单位
		/// </summary>
		public string UserDept
		{
			get
			{
				if (Session[USERDEPT]==null) return "";
				return Session[USERDEPT].ToString();
			}
			set
			{
				Session[USERDEPT]=value;


			}
		}

		/// <summary>
		/// 用户组别标识
		/// </summary>
		public string ZuBieBiaoShi
		{
			get
			{
				if (Session[ZUBIEBIAOSHI]!=null) 
						return Session[ZUBIEBIAOSHI].ToString();
					else
						return "300001073";
			}
			set
			{
				Session[ZUBIEBIAOSHI]=value;

			}
		}

		/// <summary>
		/// 用户类别,1:内部，2：外部
		/// </summary>
		public string UserType
		{
			get
			{
				// UserType and the three style properties below also treat a stored "" as missing,
				// whereas every getter above checks only for null.
				if ((Session[USERTYPE]==null) || (Session[USERTYPE].ToString()==""))  return "2";
				return Session[USERTYPE].ToString();
			}
			set
			{
				Session[USERTYPE]=value;

			}
		}

		/// <summary>
		/// 用户皮肤目录
		/// </summary>
		public string UserStyle
		{
			get
			{
				if ((Session[USERSTYLE]==null) || (Session[USERSTYLE].ToString()=="")) return "/styles/style1_SKS";
				return Session[USERSTYLE].ToString();
			}
			set
			{
				Session[USERSTYLE]=value;

			}
		}

		
		/// <summary>
		/// 用户Web风格目录
		/// </summary>
		public string UserWebStyle
		{
			get
			{
				if ((Session[USERWEBSTYLE]==null) || (Session[USERWEBSTYLE].ToString()==""))  return "/webstyles/style1";
				return Session[USERWEBSTYLE].ToString();
			}
			set
			{
				Session[USERWEBSTYLE]=value;

			}
		}
	/// <summary>
		/// 用户网站风格
		/// </summary>
		public string UserWangZhan
		{
			get
			{
				if ((Session[USERWANGZHAN]==null) || (Session[USERWANGZHAN].ToString()==""))  return "1";
				return Session[USERWANGZHAN].ToString();
			}
			set
			{
				Session[USERWANGZHAN]=value;

			}
		}
		

		//处理各种请求参数名为RequestName的值
		public string  GetRequestValue(string RequestName)
		{
			string  strTemp="";
			// The form value wins over the query string: a non-empty posted value hides a
			// query-string value of the same name. When both are absent or empty the result is "",
			// never null, so callers can compare with "" and call ToLower directly.
			strTemp=Request.Form.Get(RequestName);
			if ((strTemp==null) || (strTemp==""))
			{
				strTemp=Request.QueryString.Get(RequestName);
			}
			if ((strTemp==null) || (strTemp==""))
			{
				return "";
			}
			return strTemp;
		}

		/// <summary>
		/// 检查用户身份，看是否登录了，如果没有登录，则跳转到登录页
		/// </summary>
		public  void CheckUserIdentity()
		{
			// Response.Redirect with one argument ends the response, so a page reached without a
			// stored UserBiaoShi never runs its own Load handler.
			if ((Session[USERBIAOSHI]==null) || (Session[USERBIAOSHI].ToString()=="") )
			{
				Response.Redirect("/default.aspx");
			}
		}
		/// <summary>
		/// 判断是否是日期数据
		/// </summary>
		/// <param name="strValue">被判断的数据</param>
		/// <returns></returns>
		public bool isDate(string strValue)
		{
			try
			{
				// Parsing uses the current culture. A null string converts to DateTime.MinValue,
				// so isDate(null) returns true.
				Convert.ToDateTime(strValue);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// 转换不需要的符号 
		/// </summary>
		/// <param name="strSourValue">需要转换的字串</param>
		/// <returns>转换之后的字串</returns>
		public string ConvertToHTML(string strSourValue)
		{
			try
			{
				string strTempValue="";
				strTempValue=strSourValue;

				// Only the double quote, the angle brackets and the apostrophe are replaced. A
				// null input throws on Replace, and the catch then returns that same null.
				strTempValue=strTempValue.Replace("\"","&quot;");
				strTempValue=strTempValue.Replace("<","&lt;");
				strTempValue=strTempValue.Replace(">","&gt;");
				strTempValue=strTempValue.Replace("'","&#39;");

				return strTempValue;
			}
			catch
			{
				return strSourValue;
			}
		}

		/// <summary>
		/// 输出一个提示框
		/// </summary>
		/// <param name="strMsg"></param>
		public void OutMessage(string strMsg)
		{
			// Apostrophes are removed because the message is placed inside a single-quoted
			// JavaScript string; for example, "it's done" is shown as "its done". A null message
			// throws.
			Response.Write("<script language='javascript'>alert('"+strMsg.Replace("'","")+"');</script>"); 
		} 
		
	

		/// <summary>
		/// UTF8编码
		/// </summary>
		/// <param name="asDecodeText"></param>
		/// <returns></returns>
		public string EnCodeUTF8Text(string asDecodeText)
		{
			string strReturn="";
			try
			{
				UTF8Encoding utf8=new UTF8Encoding();
				// The result is Base64 text of the UTF-8 bytes, for example "ab" becomes "YWI=". A
				// null input makes GetBytes throw, and the method then returns "".
				byte[] tmpByte=utf8.GetBytes(asDecodeText);
				strReturn=Convert.ToBase64String(tmpByte);
			}
			catch
			{
				strReturn="";
			}
			return strReturn;
		}

		/// <summary>
		/// UTF8解码
		/// </summary>
		/// <param name="asEnCodeText"></param>
		/// <returns></returns>
		public string DecodeUTF8Text(string asEnCodeText)
		{
			string strReturn="";
			try
			{
			
				// Reverses EnCodeUTF8Text. Invalid Base64 or a null input returns "" instead of
				// throwing. This UTF8Encoding constructor doesn't throw on invalid byte sequences;
				// it turns them into replacement characters.
				byte[] tmpByte =Convert.FromBase64String(asEnCodeText);
				UTF8Encoding utf8=new UTF8Encoding();
				strReturn=utf8.GetString(tmpByte);
			}
			catch
			{
				strReturn="";
			}
			return strReturn;
		}

		/// <summary>
		/// 判断排序列和排序方式是否可以安全地拼入SQL
		/// </summary>
		/// <param name="strColumn"></param>
		/// <param name="strType"></param>
		/// <returns></returns>
		public bool IsSafeOrderBy(string strColumn,string strType)
		{
			if (strColumn==null || strType==null) return false;
			// The direction is trimmed and upper-cased, so " asc " passes and "ASC;" fails. The
			// column may hold only Unicode letters, digits, '_' and '.', so "t.KaiShiShiJian"
			// passes and "a b" fails on the space. An empty column gets through the loop, which is
			// why callers also test for "".
			string strTypeTrim=strType.Trim().ToUpper();
			if (strTypeTrim!="ASC" && strTypeTrim!="DESC") return false;
			foreach (char chrItem in strColumn)
			{
				if (!char.IsLetterOrDigit(chrItem) && chrItem!='_' && chrItem!='.') return false;
			}
			return true;
		}


		/// <summary>
		/// 获取用户中领导类型的角色
		/// </summary>
		/// <param name="UserBiaoShi"></param>
		/// <param name="LingDaoLeiXing"></param>
		/// <returns></returns>
		public string GetUserJueSe(string UserBiaoShi,string LingDaoLeiXing,string FuWuQiBiaoShi)
		{
			string strReturnJueSe="";
			string strSegment="";
			string strWhereSql="";

			System.Data.DataSet dstJueSe=new System.Data.DataSet();
			// Both ids are joined into the condition without quotes, so callers must pass numeric
			// strings.
			strWhereSql="RenYuanBiaoShi="+UserBiaoShi+" and LingDaoLeiXing="+LingDaoLeiXing;
			Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes objLDRC_QuanXianJueSes;
			objLDRC_QuanXianJueSes=new Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes(FuWuQiBiaoShi);
			dstJueSe=objLDRC_QuanXianJueSes.GetDataSet(strWhereSql);
			// The JiLuLeiXing values of all matching rows are joined with '*'; for example, rows
			// with 1 and 3 give "1*3", and no rows give "".
			if (dstJueSe!=null && dstJueSe.Tables[0].Rows.Count>0)
			{
				System.Data.DataRowCollection drwJueSe=dstJueSe.Tables[0].Rows;
				for (int intSegment=0;intSegment<drwJueSe.Count;intSegment++)
				{
					strReturnJueSe=strReturnJueSe+strSegment+drwJueSe[intSegment]["JiLuLeiXing"].ToString();
					strSegment="*";
				}
			}
			return strReturnJueSe;
		}

		/// <summary>
		/// 获取用户中领导类型的角色
		/// </summary>
		/// <param name="UserBiaoShi"></param>
		/// <param name="LingDaoLeiXing"></param>
		/// <param name="DwBiaoShi"></param>
		/// <returns></returns>
		public string GetUserJueSe(string UserBiaoShi,string LingDaoLeiXing,string DwBiaoShi,string FuWuQiBiaoShi)
		{
			string strReturnJueSe="";
			string strSegment="";
			string strWhereSql="";

			System.Data.DataSet dstJueSe=new System.Data.DataSet();
			// This works like the three-argument overload, with an added SuoShuQuanXianBiaoShi
			// condition that narrows the rows to one DwBiaoShi.
			strWhereSql="RenYuanBiaoShi="+UserBiaoShi+" and SuoShuQuanXianBiaoShi="+DwBiaoShi+" and LingDaoLeiXing="+LingDaoLeiXing;
			Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes objLDRC_QuanXianJueSes;
			objLDRC_QuanXianJueSes=new Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes(FuWuQiBiaoShi);
			dstJueSe=objLDRC_QuanXianJueSes.GetDataSet(strWhereSql);
			if (dstJueSe!=null && dstJueSe.Tables[0].Rows.Count>0)
			{
				System.Data.DataRowCollection drwJueSe=dstJueSe.Tables[0].Rows;
				for (int intSegment=0;intSegment<drwJueSe.Count;intSegment++)
				{
					strReturnJueSe=strReturnJueSe+strSegment+drwJueSe[intSegment]["JiLuLeiXing"].ToString();
					strSegment="*";
				}
			}
			return strReturnJueSe;
		}

		/// <summary>
		/// 获取用户在各部门的角色行（领导类型1）所属的部门标识，逗号分隔
		/// </summary>
		/// <param name="FuWuQiBiaoShi"></param>
		/// <returns></returns>
		public string GetUserQuanXianDeptBiaoShi(string FuWuQiBiaoShi)
		{
			string strDeptBiaoShis="";
			Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes objLDRC_QuanXianJueSes=new Manager.LingDaoRiCheng.CLDRC_QuanXianJueSes(FuWuQiBiaoShi);
			// UserBiaoShi goes through Convert.ToInt64 first, so an empty or non-numeric session
			// value throws before any query runs. The SuoShuQuanXianBiaoShi values come back
			// comma-joined, for example "5,9", or as "" when there are no rows.
			foreach (System.Data.DataRow rowJueSe in objLDRC_QuanXianJueSes.GetDataSet("RenYuanBiaoShi="+Convert.ToInt64(UserBiaoShi)+" and LingDaoLeiXing=1").Tables[0].Rows)
			{
				strDeptBiaoShis=strDeptBiaoShis+(strDeptBiaoShis=="" ? "" : ",")+rowJueSe["SuoShuQuanXianBiaoShi"].ToString();
			}
			return strDeptBiaoShis;
		}

		/// <summary>
		/// 日程行是否属于他人：用户既不是其领导，也不是其设置人（打不开的行不算）
		/// </summary>
		/// <param name="objRiChengXinXi"></param>
		/// <param name="HangBiaoShi"></param>
		/// <returns></returns>
		public bool IsOtherUsersRiCheng(Manager.LingDaoRiCheng.CLDRC_RiChengXinXi objRiChengXinXi,long HangBiaoShi)
		{
			// The short-circuit order matters. OpenData loads the row into the passed object, and
			// only if that succeeds are its RenYuanBiaoShi and SheZhiRenBiaoShi compared with
			// UserBiaoShi as strings. A row that can't be opened returns false, and the object is
			// left holding whatever row was last opened.
			return objRiChengXinXi.OpenData(HangBiaoShi)=="" && objRiChengXinXi.RenYuanBiaoShi.ToString()!=UserBiaoShi && objRiChengXinXi.SheZhiRenBiaoShi.ToString()!=UserBiaoShi;
		}

		/// <summary>
		/// 获取用户被授权查看的日程信息标识
		/// </summary>
		/// <param name="UserBiaoShi"></param>
		/// <returns></returns>
		public string GetChaKangBiaoShi(string UserBiaoShi,string FuWuQiBiaoShi)
		{
			string strReturnBiaoShis="";
			string strSplit="";
			string strWhereSql="";

			string strDeptBiaoShi="";
			string strZuBieBiaoShi="";

			// Grants are matched three ways: by the user id with CaoZuoDuiXiangLeiXing 2, by the
			// unit list with 0, and by the group list with 1. The unit and group clauses are added
			// only when their lists are non-empty. The matching RiChengBiaoShi values are returned
			// comma-joined, or "" when none match.
			strDeptBiaoShi=GetUserDeptBiaoShi(UserBiaoShi);
			strZuBieBiaoShi=GetUserZuBieBiaoShi(UserBiaoShi);
			
			System.Data.DataSet dstBiaoShi=new System.Data.DataSet();
			strWhereSql=strWhereSql+"  ( CaoZuoDuiXiangBiaoShi="+UserBiaoShi+" and CaoZuoDuiXiangLeiXing=2)";
			if ((strDeptBiaoShi!=null) && (strDeptBiaoShi!=""))
			{
				strWhereSql=strWhereSql+" or ( CaoZuoDuiXiangBiaoShi in ("+strDeptBiaoShi+") and CaoZuoDuiXiangLeiXing=0)";
			}
			if ((strZuBieBiaoShi!=null) && (strZuBieBiaoShi!=""))
			{
				strWhereSql=strWhereSql+" or ( CaoZuoDuiXiangBiaoShi in ("+strZuBieBiaoShi+") and CaoZuoDuiXiangLeiXing=1)";
			}
			Manager.LingDaoRiCheng.CLDRC_RiChengChaKanShouQuans objLDRC_RiChengChaKanShouQuans;
			objLDRC_RiChengChaKanShouQuans=new Manager.LingDaoRiCheng.CLDRC_RiChengChaKanShouQuans(FuWuQiBiaoShi);
			dstBiaoShi=objLDRC_RiChengChaKanShouQuans.GetDataSet(strWhereSql);
			if (dstBiaoShi!=null && dstBiaoShi.Tables[0].Rows.Count>0)
			{
				System.Data.DataRowCollection drwBiaoShi=dstBiaoShi.Tables[0].Rows;
				for (int intNum=0;intNum<drwBiaoShi.Count;intNum++)
				{
					strReturnBiaoShis=strReturnBiaoShis+strSplit+drwBiaoShi[intNum]["RiChengBiaoShi"].ToString();
					strSplit=",";
				}
			}
			return strReturnBiaoShis;
		}

		/// <summary>
		/// 获取用户的部门标识
		/// </summary>
		/// <param name="strUserBiaoShi"></param>
		/// <returns></returns>
		private string GetUserDeptBiaoShi(string strUserBiaoShi)
		{
			System.Data.DataSet dstTemp=null;
			string strSql="";
			string strReturn="";
			// Reads the six *DanWeiBiaoShi columns from the user's row in DW_JiGouFenLei on the
			// PRITATO_JALDADOR server and joins them with commas. For example, one row holding 10
			// to 15 gives "10,11,12,13,14,15" once the trailing comma is dropped.
			strSql="select BiaoShi,YiJiDanWeiBiaoShi, ErJiDanWeiBiaoShi, SanJiDanWeiBiaoShi, SiJiDanWeiBiaoShi, WuJiDanWeiBiaoShi, LiuJiDanWeiBiaoShi from DW_JiGouFenLei where  BiaoShi="+strUserBiaoShi;
			dstTemp=Manager.Base.CDBBase.ExecuteDataSet(strSql,"DW_JiGouFenLei","PRITATO_JALDADOR");

			if (dstTemp.Tables[0].Rows.Count>0)
			{
				for (int intRow=0;intRow<dstTemp.Tables[0].Rows.Count;intRow++)
				{
					strReturn=strReturn+dstTemp.Tables[0].Rows[intRow]["YiJiDanWeiBiaoShi"].ToString()+","+dstTemp.Tables[0].Rows[intRow]["ErJiDanWeiBiaoShi"].ToString()+",";
					strReturn=strReturn+dstTemp.Tables[0].Rows[intRow]["SanJiDanWeiBiaoShi"].ToString()+","+dstTemp.Tables[0].Rows[intRow]["SiJiDanWeiBiaoShi"].ToString()+",";
					strReturn=strReturn+dstTemp.Tables[0].Rows[intRow]["WuJiDanWeiBiaoShi"].ToString()+","+dstTemp.Tables[0].Rows[intRow]["LiuJiDanWeiBiaoShi"].ToString()+",";
				}
				// This runs only when at least one row was read, so there is always a trailing
				// comma to remove.
				strReturn=strReturn.Substring(0,strReturn.Length-1);
			}
			else
			{
				strReturn="";
			}
			return strReturn;
		}

		/// <summary>
		/// 获取用户的组别标识
		/// </summary>
		/// <param name="strUserBiaoShi"></param>
		/// <returns></returns>
		private string GetUserZuBieBiaoShi(string strUserBiaoShi)
		{
			System.Data.DataSet dstTemp=null;
			string strSql="";
			string strReturn="";
			// Follows the same pattern with ZuBiaoShi, one value per matching row, comma-joined,
			// with the trailing comma removed.
			strSql="select BiaoShi,ZuBiaoShi from DW_JiGouFenLei where BiaoShi="+strUserBiaoShi;
			dstTemp=Manager.Base.CDBBase.ExecuteDataSet(strSql,"DW_JiGouFenLei","PRITATO_JALDADOR");

			if (dstTemp.Tables[0].Rows.Count>0)
			{
				for (int intRow=0;intRow<dstTemp.Tables[0].Rows.Count;intRow++)
				{
					strReturn=strReturn+dstTemp.Tables[0].Rows[intRow]["ZuBiaoShi"].ToString()+",";
				}
				strReturn=strReturn.Substring(0,strReturn.Length-1);
			}
			else
			{
				strReturn="";
			}
			return strReturn;
		}

	}
}

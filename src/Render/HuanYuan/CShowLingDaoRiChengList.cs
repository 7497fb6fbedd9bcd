/*
 * Builds HTML for LDRC_RiChengXinXi schedules over seven days from a given date. It offers a grid
 * with a row per leader or per department and a column per day, or a flat list grouped by leader.
 * Each view first loads the week's overlapping rows through GetWeekRows, optionally narrowed to a
 * comma list of keys. Leader names come from DW_JiGouFenLei, and department names from
 * LDRC_QuanXianJueSe rows whose BiaoShi matches.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Render.HuanYuan
{
	/// <summary>
	/// 领导日程的周视图与列表：从 sunday 起的七天。各方法成功返回空串并设置 strLingDaoHtml，否则返回错误信息。
	/// </summary>
	public class CShowLingDaoRiChengList
	{
		/// <summary>
		/// Indexed by day offset from strSunday, so the headings are right only when strSunday is a
		/// Sunday.
		/// </summary>
		private static readonly string[] arrXingQi=new string[]{"星期日","星期一","星期二","星期三","星期四","星期五","星期六"};
		private string strFuWuQiBiaoShi="";
		public string strLingDaoHtml="";

		public CShowLingDaoRiChengList(HttpContext Context,string FuWuQiBiaoShi)
		{
			strFuWuQiBiaoShi=FuWuQiBiaoShi;
		}

		/// <summary>
		/// 取与这一周有交叠、符合条件的日程，按人员、开始时间排列；rightBiaoShis 不空时只留其中的日程
		/// </summary>
		private DataTable GetWeekRows(string strWhere,string strSunday,string strRightBiaoShis)
		{
			DateTime dtSunday=Convert.ToDateTime(strSunday);
			// Dates are passed as yyyy-MM-dd text, so the overlap test compares text. A schedule
			// ending on the Sunday at "09:00" still sorts after the bare Sunday date, while one
			// starting on the next Sunday at any time does not sort before it.
			string strSql="select * from LDRC_RiChengXinXi where ("+strWhere+") and KaiShiShiJian<@p0 and JieShiShiJian>=@p1 order by RenYuanBiaoShi,KaiShiShiJian";
			DataTable dtbRows=CDBBase.ExecuteDataSet(strSql,"LDRC_RiChengXinXi",strFuWuQiBiaoShi,dtSunday.AddDays(7).ToString("yyyy-MM-dd"),dtSunday.ToString("yyyy-MM-dd")).Tables[0];
			if (strRightBiaoShis!=null && strRightBiaoShis!="")
			{
				// The loop walks backwards so RemoveAt does not skip the row after a removed one.
				// Commas are added around both sides so key 2 does not match ",12,", and a list
				// with spaces such as "3, 12" never matches 12.
				for (int intRow=dtbRows.Rows.Count-1;intRow>=0;intRow--)
				{
					if ((","+strRightBiaoShis+",").IndexOf(","+dtbRows.Rows[intRow]["HangBiaoShi"].ToString()+",")<0)
					{
						dtbRows.Rows.RemoveAt(intRow);
					}
				}
			}
			return dtbRows;
		}

		/// <summary>
		/// 日程主题，链接到单条日程的页面
		/// </summary>
		private string GetRiChengLink(DataRow rowData,string strText)
		{
			// The &amp; is the HTML form of & inside the href attribute.
			return "<a href=\"GetRiChengInfo.aspx?HangBiaoShi="+rowData["HangBiaoShi"].ToString()+"&amp;FuWuQiBiaoShi="+HttpUtility.UrlEncode(strFuWuQiBiaoShi)+"\">"+HttpUtility.HtmlEncode(strText)+"</a>";
		}

		/// <summary>
		/// 周表：每个标识一行，每天一列；单元格为该行（列 strColumn 等于标识）当天的日程
		/// </summary>
		private string BuildWeekTable(string strWhere,string strSunday,string[] arrBiaoShi,string[] arrMingCheng,string strTitle,string strColumn,string strRightBiaoShis)
		{
			try
			{
				DateTime dtSunday=Convert.ToDateTime(strSunday);
				DataTable dtbRows=GetWeekRows(strWhere,strSunday,strRightBiaoShis);
				StringBuilder sbHtml=new StringBuilder("<table class=\"week\" border=\"1\"><tr><th>"+strTitle+"</th>");
				for (int intDay=0;intDay<7;intDay++)
				{
					sbHtml.Append("<th>"+arrXingQi[intDay]+"<br>"+dtSunday.AddDays(intDay).ToString("yyyy-MM-dd")+"</th>");
				}
				sbHtml.Append("</tr>");
				// A null arrBiaoShi gives a table with only the heading row; arrMingCheng must be
				// at least as long as arrBiaoShi.
				for (int intRow=0;arrBiaoShi!=null && intRow<arrBiaoShi.Length;intRow++)
				{
					sbHtml.Append("<tr><td>"+HttpUtility.HtmlEncode(arrMingCheng[intRow])+"</td>");
					for (int intDay=0;intDay<7;intDay++)
					{
						string strDay=dtSunday.AddDays(intDay).ToString("yyyy-MM-dd");
						string strNextDay=dtSunday.AddDays(intDay+1).ToString("yyyy-MM-dd");
						sbHtml.Append("<td>");
						foreach (DataRow rowData in dtbRows.Rows)
						{
							string strKaiShi=rowData["KaiShiShiJian"].ToString();
							// A cell takes each schedule whose key text matches and that overlaps
							// the day. A schedule starting on day 1 and ending on day 3 of the
							// week shows in three cells.
							if (rowData[strColumn].ToString()==arrBiaoShi[intRow] && string.Compare(strKaiShi,strNextDay)<0 && string.Compare(rowData["JieShiShiJian"].ToString(),strDay)>=0)
							{
								// Drops the 11-character date-and-space prefix so only the time
								// shows; shorter values are shown whole.
								sbHtml.Append(GetRiChengLink(rowData,(strKaiShi.Length>11 ? strKaiShi.Substring(11) : strKaiShi)+" "+rowData["RiChengZhuTi"].ToString())+"<br>");
							}
						}
						sbHtml.Append("</td>");
					}
					sbHtml.Append("</tr>");
				}
				strLingDaoHtml=sbHtml.Append("</table>").ToString();
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 领导的名称（取自机构目录）
		/// </summary>
		private string[] GetRenYuanMingChengs(string[] RenYuan)
		{
			// The connection name given here does not affect these names, because the lookup uses
			// its own fixed connection. Each entry may itself be a comma list of keys.
			CDBBase objDBBase=new CDBBase(strFuWuQiBiaoShi);
			string[] arrMingCheng=new string[RenYuan==null ? 0 : RenYuan.Length];
			for (int intIndex=0;intIndex<arrMingCheng.Length;intIndex++)
			{
				arrMingCheng[intIndex]=objDBBase.GetRenYuanMingCheng(RenYuan[intIndex],2,false);
			}
			return arrMingCheng;
		}

		/// <summary>
		/// 领导一周日程表：每位领导一行
		/// </summary>
		public string ShowJiTuanWeekList(string strWhere,string strSunday,string[] RenYuan,string rightBiaoShis)
		{
			try
			{
				// This try also covers the name lookup, which runs before BuildWeekTable's own
				// try.
				return BuildWeekTable(strWhere,strSunday,RenYuan,GetRenYuanMingChengs(RenYuan),"领导","RenYuanBiaoShi",rightBiaoShis);
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 部门一周日程表：每个部门一行，名称取自其权限角色行
		/// </summary>
		public string ShowJiTuanDeptWeekList(string strWhere,string strSunday,string[] Dept,string rightBiaoShis)
		{
			try
			{
				string[] arrMingCheng=new string[Dept==null ? 0 : Dept.Length];
				for (int intIndex=0;intIndex<arrMingCheng.Length;intIndex++)
				{
					// Department keys are matched against BiaoShi, which CDBRecord sets equal to
					// HangBiaoShi on insert; an unknown key gives an empty name.
					DataSet dstDept=CDBBase.ExecuteDataSet("select MingCheng from LDRC_QuanXianJueSe where BiaoShi=@p0","LDRC_QuanXianJueSe",strFuWuQiBiaoShi,Dept[intIndex]);
					arrMingCheng[intIndex]=(dstDept.Tables[0].Rows.Count>0 ? dstDept.Tables[0].Rows[0]["MingCheng"].ToString() : "");
				}
				return BuildWeekTable(strWhere,strSunday,Dept,arrMingCheng,"部门","QuanXianDanWeiBiaoShi",rightBiaoShis);
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 领导一周日程列表：按领导、再按开始时间
		/// </summary>
		public string ShowJiTuanList(string strWhere,string strSunday,string[] RenYuan,string rightBiaoShis)
		{
			try
			{
				DataTable dtbRows=GetWeekRows(strWhere,strSunday,rightBiaoShis);
				string[] arrMingCheng=GetRenYuanMingChengs(RenYuan);
				StringBuilder sbHtml=new StringBuilder("<table class=\"week\" border=\"1\"><tr><th>领导</th><th>时间</th><th>主题</th><th>地点</th></tr>");
				// The outer loop follows the caller's leader order, and the inner loop keeps the
				// SQL start-time order. Schedules of leaders not in RenYuan are left out, and a
				// repeated leader is listed twice.
				for (int intIndex=0;intIndex<arrMingCheng.Length;intIndex++)
				{
					foreach (DataRow rowData in dtbRows.Rows)
					{
						if (rowData["RenYuanBiaoShi"].ToString()==RenYuan[intIndex])
						{
							sbHtml.Append("<tr><td>"+HttpUtility.HtmlEncode(arrMingCheng[intIndex])+"</td><td>"+HttpUtility.HtmlEncode(rowData["KaiShiShiJian"].ToString()+" 至 "+rowData["JieShiShiJian"].ToString())+"</td>");
							sbHtml.Append("<td>"+GetRiChengLink(rowData,rowData["RiChengZhuTi"].ToString())+"</td><td>"+HttpUtility.HtmlEncode(rowData["DiDian"].ToString())+"</td></tr>");
						}
					}
				}
				strLingDaoHtml=sbHtml.Append("</table>").ToString();
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}
	}
}

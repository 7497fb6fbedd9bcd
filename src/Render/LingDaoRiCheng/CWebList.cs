/*
 * Pages one table's rows into an HTML list. A page fills ComListData's where clause, order clause
 * and page number, then calls PrintWebList to count the rows, clamp the page and render ten rows
 * with checkboxes and sort links. After that, GetMoreInfo reports the count PrintWebList stored.
 * Subclasses give the table, columns, titles and edit page, and may override GetCellText and
 * GetEditUrl.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using PRITATO.LingDaoRiCheng.Manager.Base;

namespace PRITATO.LingDaoRiCheng.Render.LingDaoRiCheng
{
	/// <summary>
	/// 列表的查询条件与分页数据
	/// </summary>
	public class CComListData
	{
		public string WhereSQL="";		//由页面拼入，如 " Where 1=1 and ..."
		public string OrderbySQL="";	//如 " order by CiXu ASC"
		/// <summary>
		/// One-based; PrintWebList clamps it into 1..PageCount.
		/// </summary>
		public int CurPage=1;
		public int PageCount=0;
	}

	/// <summary>
	/// 分页列表基类：统计、分页、排序，输出带复选框与排序表头的 HTML 表格。
	/// 表头调用页面的 SortList(列名)，复选框 chkHangBiaoShi 的值为行标识。
	/// </summary>
	public abstract class CWebList
	{
		private const int PAGESIZE=10;
		protected string strFuWuQiBiaoShi="";
		private string strTableName="";
		private string[] arrColumns;
		private string[] arrTitles;
		private string strEditPage="";		//编辑页，空串为没有
		private int intRecordCount=0;
		public CComListData ComListData=new CComListData();

		protected CWebList(HttpContext Context,string FuWuQiBiaoShi,string TableName,string[] Columns,string[] Titles,string EditPage)
		{
			strFuWuQiBiaoShi=FuWuQiBiaoShi;
			strTableName=TableName;
			arrColumns=Columns;
			arrTitles=Titles;
			strEditPage=EditPage;
		}

		/// <summary>
		/// 单元格的文字
		/// </summary>
		protected virtual string GetCellText(DataRow rowData,string strColumn)
		{
			return rowData[strColumn].ToString();
		}

		/// <summary>
		/// 行的编辑页地址
		/// </summary>
		protected virtual string GetEditUrl(DataRow rowData)
		{
			return strEditPage+"?HangBiaoShi="+rowData["HangBiaoShi"].ToString()+"&FuWuQiBiaoShi="+HttpUtility.UrlEncode(strFuWuQiBiaoShi);
		}

		/// <summary>
		/// 输出当前页的列表
		/// </summary>
		/// <param name="strHtml">列表的 HTML</param>
		/// <returns>空串或错误信息</returns>
		public string PrintWebList(ref string strHtml)
		{
			try
			{
				string strFrom=" from "+strTableName+" "+ComListData.WhereSQL;
				DataSet dstCount=CDBBase.ExecuteDataSet("select count(*)"+strFrom,strTableName,strFuWuQiBiaoShi);
				intRecordCount=Convert.ToInt32(dstCount.Tables[0].Rows[0][0]);
				// Rounds up: 21 rows give (21+9)/10 = 3 pages, and 0 rows give 0.
				ComListData.PageCount=(intRecordCount+PAGESIZE-1)/PAGESIZE;
				if (ComListData.CurPage>ComListData.PageCount)
				{
					ComListData.CurPage=ComListData.PageCount;
				}
				// This runs after the upper clamp, so an empty table ends on page 1 rather than 0
				// and the offset stays 0.
				if (ComListData.CurPage<1)
				{
					ComListData.CurPage=1;
				}
				// WhereSQL and OrderbySQL are appended as written, so each needs its own leading
				// space. Page 3 reads with limit 10 offset 20.
				DataSet dstList=CDBBase.ExecuteDataSet("select *"+strFrom+ComListData.OrderbySQL+" limit @p0 offset @p1",strTableName,strFuWuQiBiaoShi,PAGESIZE,(ComListData.CurPage-1)*PAGESIZE);
				StringBuilder sbHtml=new StringBuilder("<table class=\"list\" border=\"1\"><tr><th></th>");
				for (int intCol=0;intCol<arrColumns.Length;intCol++)
				{
					// The header links call a SortList script that the page must define.
					sbHtml.Append("<th><a href=\"javascript:SortList('"+arrColumns[intCol]+"')\">"+arrTitles[intCol]+"</a></th>");
				}
				sbHtml.Append("</tr>");
				foreach (DataRow rowData in dstList.Tables[0].Rows)
				{
					sbHtml.Append("<tr><td><input type=\"checkbox\" name=\"chkHangBiaoShi\" value=\""+rowData["HangBiaoShi"].ToString()+"\"></td>");
					for (int intCol=0;intCol<arrColumns.Length;intCol++)
					{
						// Overrides of GetCellText return plain text, since the result is
						// HTML-encoded here.
						string strCell=HttpUtility.HtmlEncode(GetCellText(rowData,arrColumns[intCol]));
						if (intCol==0 && strEditPage!="")
						{
							// Attribute encoding turns the & in edit URLs into &amp;; an empty
							// strEditPage leaves the first cell as plain text.
							strCell="<a href=\""+HttpUtility.HtmlAttributeEncode(GetEditUrl(rowData))+"\">"+strCell+"</a>";
						}
						sbHtml.Append("<td>"+strCell+"</td>");
					}
					sbHtml.Append("</tr>");
				}
				strHtml=sbHtml.Append("</table>").ToString();
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 记录数与页码，没有记录时为空串
		/// </summary>
		public string GetMoreInfo(ref string strInfo)
		{
			strInfo="";
			// intRecordCount is set only by PrintWebList, so calling this first gives "".
			if (intRecordCount>0)
			{
				strInfo="共"+intRecordCount+"条记录，第"+ComListData.CurPage+"/"+ComListData.PageCount+"页";
			}
			return "";
		}
	}
}

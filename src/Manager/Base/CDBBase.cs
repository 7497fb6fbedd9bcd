/*
 * Runs SQL against the SQLite database whose connection string is named by the server identifier.
 * Queries come back as disconnected DataSets or single values, and values bind by position as @p0,
 * @p1 and so on. Every call opens its own connection and disposes it, so instances share nothing
 * but the stored name. SelectDataSet builds a select for the collection classes, and
 * GetRenYuanMingCheng turns comma-separated directory keys into names.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace PRITATO.LingDaoRiCheng.Manager.Base
{
	/// <summary>
	/// 数据访问基类：服务器标识（FuWuQiBiaoShi）即 Web.config 中连接串的名称，空串为 PRITATO_PuTongYingYong。
	/// </summary>
	public class CDBBase
	{
		protected string strFuWuQiBiaoShi="";

		public CDBBase(string FuWuQiBiaoShi)
		{
			strFuWuQiBiaoShi=FuWuQiBiaoShi;
		}

		/// <summary>
		/// 按服务器标识打开连接
		/// </summary>
		private static SqliteConnection OpenConnection(string FuWuQiBiaoShi)
		{
			// A name missing from the configuration makes the ConnectionStrings indexer return
			// null, so the next line throws NullReferenceException.
			if (FuWuQiBiaoShi==null || FuWuQiBiaoShi=="")
			{
				FuWuQiBiaoShi="PRITATO_PuTongYingYong";
			}
			SqliteConnection objConn=new SqliteConnection(ConfigurationManager.ConnectionStrings[FuWuQiBiaoShi].ConnectionString);
			objConn.Open();
			return objConn;
		}

		/// <summary>
		/// 生成命令，参数依次为 @p0、@p1……
		/// </summary>
		private static SqliteCommand CreateCommand(SqliteConnection objConn,string strSql,object[] arrValues)
		{
			SqliteCommand objCommand=new SqliteCommand(strSql,objConn);
			// Values bind by position, so arrValues[2] becomes @p2 and the SQL must use exactly
			// these names; a null array throws here.
			for (int intIndex=0;intIndex<arrValues.Length;intIndex++)
			{
				objCommand.Parameters.Add(new SqliteParameter("@p"+intIndex,arrValues[intIndex]));
			}
			return objCommand;
		}

		/// <summary>
		/// 执行查询，返回表名为 strTableName 的数据集
		/// </summary>
		public static DataSet ExecuteDataSet(string strSql,string strTableName,string FuWuQiBiaoShi)
		{
			// Only this unparameterized overload is public; parameterized calls are limited to
			// this assembly.
			return ExecuteDataSet(strSql,strTableName,FuWuQiBiaoShi,new object[0]);
		}

		/// <summary>
		/// 执行带参数的查询
		/// </summary>
		internal static DataSet ExecuteDataSet(string strSql,string strTableName,string FuWuQiBiaoShi,params object[] arrValues)
		{
			DataSet dstData=new DataSet();
			// Fill runs while the connection is open, and the filled DataSet stays usable after
			// the using block closes it.
			using (SqliteConnection objConn=OpenConnection(FuWuQiBiaoShi))
			{
				SqliteDataAdapter objAdapter=new SqliteDataAdapter(CreateCommand(objConn,strSql,arrValues));
				objAdapter.Fill(dstData,strTableName);
			}
			return dstData;
		}

		/// <summary>
		/// 执行带参数的语句，返回第一行第一列（没有则为 null）
		/// </summary>
		internal static object ExecuteScalar(string strSql,string FuWuQiBiaoShi,params object[] arrValues)
		{
			using (SqliteConnection objConn=OpenConnection(FuWuQiBiaoShi))
			{
				return CreateCommand(objConn,strSql,arrValues).ExecuteScalar();
			}
		}

		/// <summary>
		/// 按条件、列和排序取一张表的数据集
		/// </summary>
		protected DataSet SelectDataSet(string strTableName,string strCols,string strWhere,string strOrderBy)
		{
			string strSql="select "+(strCols==null || strCols.Trim()=="" ? "*" : strCols)+" from "+strTableName;
			if (strWhere!=null && strWhere.Trim()!="")
			{
				strSql=strSql+" where "+strWhere;
			}
			// With no order given, the table must have a HangBiaoShi column. Example: ("T", "",
			// "A=1", "") gives "select * from T where A=1 order by HangBiaoShi".
			strSql=strSql+" order by "+(strOrderBy==null || strOrderBy.Trim()=="" ? "HangBiaoShi" : strOrderBy);
			return ExecuteDataSet(strSql,strTableName,strFuWuQiBiaoShi);
		}

		/// <summary>
		/// 取机构目录（DW_JiGouFenLei）中各标识的名称，逗号连接
		/// </summary>
		/// <param name="BiaoShis">逗号分隔的标识</param>
		/// <param name="LeiXing">0：单位，1：组别，2：人员</param>
		/// <param name="blnBaoLiu">保留参数，调用处都传 false</param>
		public string GetRenYuanMingCheng(string BiaoShis,int LeiXing,bool blnBaoLiu)
		{
			string strMingChengs="";
			string strSplit="";
			// Every key is looked up through a fixed connection, not this object's, and blnBaoLiu
			// is never read. Keys with no match are skipped without a gap: for "5,9,7" with 9
			// unknown, the result is the names of 5 and 7 joined by a single comma.
			foreach (string strBiaoShi in BiaoShis.Split(','))
			{
				DataSet dstMingCheng=ExecuteDataSet("select MingCheng from DW_JiGouFenLei where BiaoShi=@p0 and LeiXing=@p1","DW_JiGouFenLei","PRITATO_JALDADOR",strBiaoShi.Trim(),LeiXing);
				if (dstMingCheng.Tables[0].Rows.Count>0)
				{
					strMingChengs=strMingChengs+strSplit+dstMingCheng.Tables[0].Rows[0]["MingCheng"].ToString();
					strSplit=",";
				}
			}
			return strMingChengs;
		}
	}
}

/*
 * Maps one table row onto the public instance fields that a derived class declares, each field
 * named like its column, and keeps the row's key privately. NewData resets the fields and marks
 * the object new. OpenRow loads a row by HangBiaoShi, and SaveData inserts while the key is 0 and
 * updates after that. DeleteRows removes the rows whose column value is in a comma list. CDBEntity
 * makes opening and deleting by HangBiaoShi public.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;

namespace PRITATO.LingDaoRiCheng.Manager.Base
{
	/// <summary>
	/// 单表记录基类：派生类的公有字段即表中的同名列，行以 HangBiaoShi 为键。
	/// 各方法成功返回空串，否则返回错误信息。
	/// </summary>
	public abstract class CDBRecord : CDBBase
	{
		private string strTableName="";
		private bool blnHasBiaoShi=false;	//表中有 BiaoShi 列时，新行的 BiaoShi 即其 HangBiaoShi
		private long lngHangBiaoShi=0;		//0 为新行：保存时插入

		protected CDBRecord(string FuWuQiBiaoShi,string TableName,bool HasBiaoShi) : base(FuWuQiBiaoShi)
		{
			strTableName=TableName;
			blnHasBiaoShi=HasBiaoShi;
			// GetType() already gives the derived type inside this constructor, so every derived
			// column starts as "" or 0.
			NewData();
		}

		/// <summary>
		/// 派生类的公有字段（即列）
		/// </summary>
		private FieldInfo[] GetColumns()
		{
			// Because of DeclaredOnly, fields declared on an intermediate base class are not
			// treated as columns.
			return GetType().GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
		}

		/// <summary>
		/// 设置字段值，空值取类型的默认值
		/// </summary>
		private void SetColumn(FieldInfo objField,object objValue)
		{
			if (objValue==null || objValue==DBNull.Value)
			{
				// Strings get "" and every other field type gets 0L run through ChangeType, so a
				// database NULL in a long column loads as 0.
				objValue=(objField.FieldType==typeof(string) ? (object)"" : (object)0L);
			}
			objField.SetValue(this,Convert.ChangeType(objValue,objField.FieldType));
		}

		/// <summary>
		/// 按行标识打开一行
		/// </summary>
		protected string OpenRow(long HangBiaoShi)
		{
			try
			{
				DataSet dstRow=ExecuteDataSet("select * from "+strTableName+" where HangBiaoShi=@p0",strTableName,strFuWuQiBiaoShi,HangBiaoShi);
				if (dstRow.Tables[0].Rows.Count==0)
				{
					return "没有找到记录！";
				}
				// A field with no matching column makes the row indexer throw, and that message is
				// returned.
				foreach (FieldInfo objField in GetColumns())
				{
					SetColumn(objField,dstRow.Tables[0].Rows[0][objField.Name]);
				}
				// The key is set only after every field has loaded, so a failure part-way keeps
				// the previous key.
				lngHangBiaoShi=HangBiaoShi;
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 开始一个新行，保存时插入
		/// </summary>
		public string NewData()
		{
			foreach (FieldInfo objField in GetColumns())
			{
				SetColumn(objField,null);
			}
			lngHangBiaoShi=0;
			return "";
		}

		/// <summary>
		/// 保存：新行插入（新键写回 HangBiaoShi），打开的行更新
		/// </summary>
		public string SaveData()
		{
			try
			{
				ArrayList arrNames=new ArrayList();
				ArrayList arrValues=new ArrayList();
				// Names and values are gathered in one pass, so each @pN lines up with its column
				// whatever order GetFields returns. HangBiaoShi is left out because the database
				// assigns it.
				foreach (FieldInfo objField in GetColumns())
				{
					if (objField.Name!="HangBiaoShi")
					{
						arrNames.Add(objField.Name);
						arrValues.Add(objField.GetValue(this));
					}
				}
				string strSets="";
				string strParams="";
				for (int intIndex=0;intIndex<arrNames.Count;intIndex++)
				{
					strSets=strSets+(intIndex==0 ? "" : ",")+arrNames[intIndex]+"=@p"+intIndex;
					strParams=strParams+(intIndex==0 ? "" : ",")+"@p"+intIndex;
				}
				if (lngHangBiaoShi==0)
				{
					// last_insert_rowid belongs to a connection, and each ExecuteScalar opens a
					// new one, so it must run in the same command as the insert.
					string strSql="insert into "+strTableName+" ("+string.Join(",",(string[])arrNames.ToArray(typeof(string)))+") values ("+strParams+");select last_insert_rowid();";
					lngHangBiaoShi=Convert.ToInt64(ExecuteScalar(strSql,strFuWuQiBiaoShi,arrValues.ToArray()));
					if (blnHasBiaoShi)
					{
						ExecuteScalar("update "+strTableName+" set BiaoShi=HangBiaoShi where HangBiaoShi=@p0",strFuWuQiBiaoShi,lngHangBiaoShi);
					}
				}
				else
				{
					// The key becomes the last parameter: with columns A and B, the SQL is "update
					// T set A=@p0,B=@p1 where HangBiaoShi=@p2".
					arrValues.Add(lngHangBiaoShi);
					ExecuteScalar("update "+strTableName+" set "+strSets+" where HangBiaoShi=@p"+arrNames.Count,strFuWuQiBiaoShi,arrValues.ToArray());
				}
				FieldInfo objKey=GetType().GetField("HangBiaoShi");
				if (objKey!=null)
				{
					objKey.SetValue(this,lngHangBiaoShi);
				}
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}

		/// <summary>
		/// 删除列 strColumn 的值在逗号分隔的 strValues 中的行
		/// </summary>
		protected string DeleteRows(string strColumn,string strValues)
		{
			try
			{
				// Every item must parse as a long after trimming. "3, 7" deletes keys 3 and 7,
				// while "" or "3,,7" throws FormatException and nothing is deleted.
				string[] arrValues=strValues.Split(',');
				object[] arrParams=new object[arrValues.Length];
				string strParams="";
				for (int intIndex=0;intIndex<arrValues.Length;intIndex++)
				{
					arrParams[intIndex]=Convert.ToInt64(arrValues[intIndex].Trim());
					strParams=strParams+(intIndex==0 ? "" : ",")+"@p"+intIndex;
				}
				ExecuteScalar("delete from "+strTableName+" where "+strColumn+" in ("+strParams+")",strFuWuQiBiaoShi,arrParams);
				return "";
			}
			catch (Exception err)
			{
				return err.Message;
			}
		}
	}

	/// <summary>
	/// 可打开、删除的单表记录
	/// </summary>
	public abstract class CDBEntity : CDBRecord
	{
		protected CDBEntity(string FuWuQiBiaoShi,string TableName,bool HasBiaoShi) : base(FuWuQiBiaoShi,TableName,HasBiaoShi)
		{
		}

		/// <summary>
		/// 按行标识打开一行
		/// </summary>
		public string OpenData(long HangBiaoShi)
		{
			return OpenRow(HangBiaoShi);
		}

		/// <summary>
		/// 删除一行
		/// </summary>
		public string DeleteData(string HangBiaoShi)
		{
			return DeleteRows("HangBiaoShi",HangBiaoShi);
		}

		/// <summary>
		/// 删除逗号分隔的多行
		/// </summary>
		public string DeleteDatas(string HangBiaoShis)
		{
			return DeleteRows("HangBiaoShi",HangBiaoShis);
		}
	}
}

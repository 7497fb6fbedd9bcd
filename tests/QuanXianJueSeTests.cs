/*
 * Drives the LingDaoRiChengQuanXianJueSe_List page, the XMLTreeDept.aspx XML tree and the
 * SelLingDao.aspx picker over HTTP. Departments are added with RiChengJiLuLeiXing=0 and an
 * AddValue of key:name. Leaders are added with RiChengJiLuLeiXing=1 under a department key passed
 * as QuanXianShouShuBiaoShi. The tests check that each list, tree node and picker shows only its
 * own department or type, and that a malformed AddValue saves nothing.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace PRITATO.LingDaoRiCheng.Tests
{
	/// <summary>
	/// 权限角色列表、部门树与领导选择
	/// </summary>
	public class QuanXianJueSeTests : IClassFixture<Site>
	{
		private const string LIST="/PRITATOLingDaoRiCheng/LingDaoRiChengQuanXianJueSe_List.aspx";
		private Client objClient;

		public QuanXianJueSeTests(Site Site)
		{
			objClient=Site.SignIn("100","张三");
		}

		/// <summary>
		/// 添加一个部门，返回其标识
		/// </summary>
		private string AddDept(string strAddValue,string strMingCheng)
		{
			string strHtml=objClient.Post(LIST+"?LingDaoLeiXing=1&RiChengJiLuLeiXing=0","CommandType","add","AddValue",strAddValue);
			return Client.RowBiaoShi(strHtml,strMingCheng);
		}

		[Fact]
		public void DepartmentLeadersTreeAndPicker()
		{
			string strDept=AddDept("10:综合部","综合部");
			string strOther=AddDept("11:财务部","财务部");
			string strLeaders=LIST+"?LingDaoLeiXing=1&RiChengJiLuLeiXing=1&QuanXianShouShuBiaoShi=";
			// One AddValue can hold several key:name pairs separated by commas.
			string strHtml=objClient.Post(strLeaders+strDept,"CommandType","add","AddValue","201:王五,202:赵六");
			objClient.Post(strLeaders+strOther,"CommandType","add","AddValue","203:孙八");
			string strWang=Client.RowBiaoShi(strHtml,"王五");
			string strZhao=Client.RowBiaoShi(strHtml,"赵六");
			// A leader added under the other department must not appear in this department's list,
			// and leaders must not appear in the department list.
			Assert.DoesNotContain("孙八",strHtml);
			Assert.DoesNotContain("王五",objClient.Get(LIST+"?LingDaoLeiXing=1&RiChengJiLuLeiXing=0"));

			XElement objTree=XDocument.Parse(objClient.Get("/PRITATOLingDaoRiCheng/XMLTreeDept.aspx?LingDaoLeiXing=1")).Root;
			// Single throws unless exactly one top-level node has this text.
			XElement objDept=objTree.Elements("node").Single(x => (string)x.Attribute("text")=="综合部");
			// The department's children must be exactly these three nodes, in this order.
			Assert.Equal(new string[]{"领导","值班（人员）","秘书"},objDept.Elements("node").Select(x => (string)x.Attribute("text")).ToArray());
			Assert.Contains("LingDaoRiChengQuanXianJueSe_List.aspx?FuWuQiBiaoShi=&QuanXianShouShuBiaoShi="+strDept+"&LingDaoLeiXing=1&RiChengJiLuLeiXing=1",(string)objDept.Elements("node").First().Attribute("method"));
			objClient.Post(LIST+"?LingDaoLeiXing=2&RiChengJiLuLeiXing=0","CommandType","add","AddValue","12:办公室");
			objTree=XDocument.Parse(objClient.Get("/PRITATOLingDaoRiCheng/XMLTreeDept.aspx?LingDaoLeiXing=2")).Root;
			// Takes the first child of the first top-level node, whichever department that is, and
			// expects its link to carry type 2.
			Assert.Contains("&LingDaoLeiXing=2&",(string)objTree.Element("node").Element("node").Attribute("method"));

			string strPicker=objClient.Get("/PRITATOLingDaoRiCheng/SelLingDao.aspx?LingDaoLeiXing=1&DWBiaoShi="+strDept);
			// The picker must list exactly this department's two leaders, in order, as key:name
			// values of checkboxes that the stub TreeView names from its UniqueID.
			Assert.Equal(new string[]{"201:王五","202:赵六"},Regex.Matches(strPicker,"type=\"checkbox\" name=\"TreeViewInfo\" value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray());

			strHtml=objClient.Post(strLeaders+strDept,"CommandType","delete","hidDelHangBiaoShis",strWang+","+strZhao);
			Assert.DoesNotContain("王五",strHtml);
			Assert.DoesNotContain("赵六",strHtml);
		}

		[Fact]
		public void MalformedAddValueShowsErrorAndAddsNothing()
		{
			string strHtml=objClient.Post(LIST+"?LingDaoLeiXing=2&RiChengJiLuLeiXing=3","CommandType","add","AddValue","301:周九,302");
			Assert.Contains("错误：",strHtml);
			// No checkbox at all means the valid first pair was not saved either.
			Assert.DoesNotContain("chkHangBiaoShi",strHtml);
		}

		[Fact]
		public void PickerListsTheLeadersOfItsType()
		{
			objClient.Post(LIST+"?LingDaoLeiXing=0&RiChengJiLuLeiXing=1","CommandType","add","AddValue","401:吴一");
			objClient.Post(LIST+"?LingDaoLeiXing=2&RiChengJiLuLeiXing=1","CommandType","add","AddValue","402:郑二");
			string strPicker=objClient.Get("/PRITATOLingDaoRiCheng/SelLingDao.aspx?LingDaoLeiXing=0");
			// Only the leader added under type 0 may appear in the type 0 picker.
			Assert.Contains("value=\"401:吴一\"",strPicker);
			Assert.DoesNotContain("郑二",strPicker);
		}
	}
}

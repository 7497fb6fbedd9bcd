/*
 * Drives the schedule pages of a running site over HTTP and checks the returned HTML with regular
 * expressions. The shared Site fixture serves every test in the class, so rows saved by one test
 * stay in the database for the others, and each test uses its own subjects and dates so that
 * filters don't pick up those rows. Save posts the edit form and asserts success, ManagerList
 * posts filters to the manager list for LingDaoLeiXing 0, and WeekCells cuts one row out of the
 * week table.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PRITATO.LingDaoRiCheng.Tests
{
	/// <summary>
	/// 日程的编辑、我的日程、周视图与列表、单条日程
	/// </summary>
	public class RiChengTests : IClassFixture<Site>
	{
		/// <summary>
		/// Relative to the client's BaseAddress, so every page URL is this prefix plus a page name.
		/// </summary>
		private const string PATH="/PRITATOLingDaoRiCheng/";
		private Site objSite;
		private Client objClient;

		/// <summary>
		/// xUnit builds a new instance for each test, so the insert repeats on the shared database;
		/// "insert or ignore" skips rows that a constraint rejects instead of failing.
		/// </summary>
		public RiChengTests(Site Site)
		{
			objSite=Site;
			Site.Sql("insert or ignore into DW_JiGouFenLei (BiaoShi,MingCheng,LeiXing) values (201,'王五',2),(202,'赵六',2),(301,'钱七',2),(302,'孙八',2)");
			objClient=Site.SignIn("100","张三");
		}

		/// <summary>
		/// The location is fixed and arrMore is appended as extra name/value pairs, for example
		/// HangBiaoShi to save over an existing row.
		/// </summary>
		private void Save(string strLingDaoLeiXing,string strRenYuan,string strKaiShi,string strJieShu,string strZhuTi,string strZhuangTai,string strDept,params string[] arrMore)
		{
			string[] arrFields=new string[]{"CommandType","save","LingDaoLeiXing",strLingDaoLeiXing,"txtRenYuanBiaoShi",strRenYuan,"txtKaiShiShiJian",strKaiShi,
				"txtJieShuShiJian",strJieShu,"txtNeiRong",strZhuTi,"txtDiDian","一楼","ZhuangTai",strZhuangTai,"selDept",strDept};
			Assert.Contains("保存成功",objClient.Post(PATH+"LingDaoRiChengXinXi_Edit.aspx",arrFields.Concat(arrMore).ToArray()));
		}

		private string ManagerList(params string[] arrFields)
		{
			return objClient.Post(PATH+"LingDaoRiChengManagerList.aspx?LingDaoLeiXing=0",arrFields);
		}

		/// <summary>
		/// 周表中某行的七个单元格
		/// </summary>
		private static string[] WeekCells(string strHtml,string strMingCheng)
		{
			// The lazy group stops at the first </tr> after the name cell. With no such row the
			// match fails, the group is empty and no cells come back. strMingCheng is inserted
			// unescaped, so it is read as a pattern.
			string strRow=Regex.Match(strHtml,"<tr><td>"+strMingCheng+"</td>(.*?)</tr>").Groups[1].Value;
			// The week starts on Sunday, so for the week of Sunday 2027-02-07 an entry on Tuesday
			// 02-09 is at index 2.
			return Regex.Matches(strRow,"<td>(.*?)</td>").Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void SaveForTwoLeadersOpenReplaceDelete()
		{
			// One save for two people, 201 and 202, gives two list rows, as the next assertion
			// shows.
			Save("0","201,202","2027-01-05 09:00","2027-01-05 10:00","周会","0","-1","HidChaKang","301,302","CaoZuoDuiXiangLeiXing","2");
			// The ">周会<" pattern only counts text that fills a whole element.
			Assert.Equal(2,Regex.Matches(ManagerList("txtBiaoTi","周会"),">周会<").Count);

			// Takes the first of the two rows, so the person on the edit page may be either one.
			string strHangBiaoShi=Client.RowBiaoShi(ManagerList("txtBiaoTi","周会"),"周会");
			string strEdit=objClient.Get(PATH+"LingDaoRiChengXinXi_Edit.aspx?LingDaoLeiXing=0&HangBiaoShi="+strHangBiaoShi);
			Assert.Contains("value=\"2027-01-05 09:00\"",strEdit);
			Assert.Contains("<h3>领导日程</h3>",strEdit);
			Assert.Matches("name=\"txtMingCheng\" readonly value=\"(王五|赵六)\"",strEdit);
			Assert.Contains("钱七,孙八",strEdit);
			// Reads the person id out of the edit form so that the resave keeps the same person.
			string strRenYuan=Regex.Match(strEdit,"name=\"txtRenYuanBiaoShi\" value=\"(\\d+)\"").Groups[1].Value;

			// Saving with HangBiaoShi replaces the row: afterwards the other 周会 row is still there
			// and the new row has a different HangBiaoShi.
			Save("0",strRenYuan,"2027-01-05 09:00","2027-01-05 10:00","周例会","0","-1","HangBiaoShi",strHangBiaoShi);
			string strHtml=ManagerList("txtBiaoTi","周");
			Assert.Single(Regex.Matches(strHtml,">周会<"));
			string strNew=Client.RowBiaoShi(strHtml,"周例会");
			Assert.NotEqual(strHangBiaoShi,strNew);

			// A second user who did not create the row gets an error from both delete routes, and
			// the row remains.
			Client objOther=objSite.SignIn("101","李四");
			Assert.Contains("错误",objOther.Post(PATH+"LingDaoRiChengManagerList.aspx?LingDaoLeiXing=0","CommandType","delete","hidDelHangBiaoShis",strNew));
			Assert.Contains("错误",objOther.Post(PATH+"LingDaoRiChengXinXi_Edit.aspx","CommandType","delete","HangBiaoShi",strNew,"LingDaoLeiXing","0"));
			Assert.Contains(">周例会<",ManagerList("txtBiaoTi","周"));
			// A save with a non-numeric txtCiXu and no times must be rejected.
			Assert.Contains("错误",objClient.Post(PATH+"LingDaoRiChengXinXi_Edit.aspx","CommandType","save","LingDaoLeiXing","0","txtRenYuanBiaoShi","201","txtNeiRong","次序会","txtCiXu","一","ZhuangTai","0","selDept","-1"));

			Assert.Contains("删除成功",objClient.Post(PATH+"LingDaoRiChengXinXi_Edit.aspx","CommandType","delete","HangBiaoShi",strNew,"LingDaoLeiXing","0"));
			Assert.DoesNotContain("周例会",ManagerList("txtBiaoTi","周"));
		}

		[Fact]
		public void ManagerListFiltersByTimeRangeAndSubject()
		{
			// Same person, two months apart, so the month filter and the subject filter can each
			// exclude one entry.
			Save("0","201","2027-03-10 09:00","2027-03-10 10:00","年会","0","-1");
			Save("0","201","2027-05-10 09:00","2027-05-10 10:00","季会","0","-1");
			string strHtml=ManagerList("txtFindStarTime","2027-03-01","txtFindEndTime","2027-03-31");
			Assert.Contains(">年会<",strHtml);
			Assert.DoesNotContain(">季会<",strHtml);
			strHtml=ManagerList("txtBiaoTi","季");
			Assert.Contains(">季会<",strHtml);
			Assert.DoesNotContain(">年会<",strHtml);
		}

		[Fact]
		public void WeekViewListModeAndDetail()
		{
			// Adds person 201 under LingDaoLeiXing 2 first; the week view below is expected to
			// have a row for this person.
			objClient.Post(PATH+"LingDaoRiChengQuanXianJueSe_List.aspx?LingDaoLeiXing=2&RiChengJiLuLeiXing=1","CommandType","add","AddValue","201:王五");
			// ZhuangTai 1 here and 0 on the next save: only the first entry appears in the week
			// view.
			Save("2","201","2027-02-09 14:00","2027-02-09 15:00","发布会","1","-1");
			Save("2","201","2027-02-09 16:00","2027-02-09 17:00","草稿会","0","-1");
			string strShow=PATH+"LingDaoRiChengShowList.aspx?LingDaoLeiXing=2";

			// 2027-02-07 is a Sunday, so Tuesday's entry lands in cell 2 and cells 1 and 3 stay
			// empty.
			string strHtml=objClient.Post(strShow,"hidCurSunDay","2027-02-07");
			string[] arrCells=WeekCells(strHtml,"王五");
			Assert.Equal(7,arrCells.Length);
			Assert.Contains("14:00 发布会",arrCells[2]);
			Assert.DoesNotContain("草稿会",strHtml);
			Assert.Equal("",arrCells[1]+arrCells[3]);

			// hidDayNum 7 moves the view one week forward, to 02-14 through 02-20, which leaves
			// the entry out.
			strHtml=objClient.Post(strShow,"hidCurSunDay","2027-02-07","hidDayNum","7");
			Assert.Contains("2027-02-14 至 2027-02-20",strHtml);
			Assert.DoesNotContain("发布会",strHtml);

			// SelFangShi 1 switches to a list with the name and the full time range in cells.
			strHtml=objClient.Post(strShow,"hidCurSunDay","2027-02-07","SelFangShi","1");
			Assert.Contains("<td>王五</td><td>2027-02-09 14:00 至 2027-02-09 15:00</td>",strHtml);

			// The href is HTML-encoded, so &amp; is turned back into & before the request.
			string strLink=Regex.Match(strHtml,"href=\"(GetRiChengInfo.aspx[^\"]*)\">发布会").Groups[1].Value.Replace("&amp;","&");
			string strInfo=objClient.Get(PATH+strLink);
			Assert.Contains("王五",strInfo);
			Assert.Contains("发布会",strInfo);
			Assert.Contains("从2027-02-09 14:00至2027-02-09 15:00",strInfo);
			Assert.Contains("一楼",strInfo);
			// Without parameters the page still answers with a success status (Get would throw
			// otherwise) but shows an error text.
			Assert.Contains("获取数据出错！",objClient.Get(PATH+"GetRiChengInfo.aspx"));
		}

		[Fact]
		public void DepartmentWeekViewShowsTheUsersDepartments()
		{
			string strRoles=PATH+"LingDaoRiChengQuanXianJueSe_List.aspx?LingDaoLeiXing=1&RiChengJiLuLeiXing=";
			// AddValue takes comma-separated "id:name" pairs. The third name has angle brackets,
			// and the list shows it encoded, which is why the next lookups search for &lt;一&gt;.
			string strHtml=objClient.Post(strRoles+"0","CommandType","add","AddValue","10:综合部,11:财务部,12:研发<一>部");
			string strDept=Client.RowBiaoShi(strHtml,"综合部");
			// The signed-in user 100 is added under two of the three rows but not under 财务部, which
			// must then be missing from the week view and from the edit page.
			objClient.Post(strRoles+"1&QuanXianShouShuBiaoShi="+strDept,"CommandType","add","AddValue","100:张三");
			objClient.Post(strRoles+"1&QuanXianShouShuBiaoShi="+Client.RowBiaoShi(strHtml,"研发&lt;一&gt;部"),"CommandType","add","AddValue","100:张三");
			Save("1","201","2027-04-13 14:00","2027-04-13 15:00","部门会","1",strDept);

			strHtml=objClient.Post(PATH+"LingDaoRiChengShowList.aspx?LingDaoLeiXing=1","hidCurSunDay","2027-04-11");
			Assert.Contains("14:00 部门会",WeekCells(strHtml,"综合部")[2]);
			Assert.DoesNotContain("财务部",strHtml);
			// A row with no entries still appears as an option, with its name encoded.
			Assert.Contains(">研发&lt;一&gt;部</option>",strHtml);

			string strEdit=objClient.Get(PATH+"LingDaoRiChengXinXi_Edit.aspx?LingDaoLeiXing=1");
			Assert.Contains(">综合部</option>",strEdit);
			Assert.DoesNotContain("财务部",strEdit);
		}
	}
}

/*
 * Drives the LingDaoLeiXing and LingDaoShiYouXinXi list and edit pages over HTTP through a Site
 * fixture that all tests in the class share. Each test's constructor signs in again. The tests
 * check the redirect without a session and a full add, reopen, rename and delete cycle on both
 * pages. They also check the list's ten-row paging, page clamping and sorting, finding rows by
 * name rather than by totals.
 */
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace PRITATO.LingDaoRiCheng.Tests
{
	/// <summary>
	/// 登录检查、领导类型与事由的列表和编辑页
	/// </summary>
	public class LeiXingShiYouTests : IClassFixture<Site>
	{
		private Site objSite;
		private Client objClient;

		public LeiXingShiYouTests(Site Site)
		{
			objSite=Site;
			objClient=Site.SignIn("100","张三");
		}

		[Fact]
		public void PageWithoutSessionRedirectsToSignIn()
		{
			HttpResponseMessage objResponse=objSite.NewHttpClient().GetAsync("/PRITATOLingDaoRiCheng/LingDaoShiYouXinXi_List.aspx").Result;
			// A fresh client that never signed in must get a 302 that points at /default.aspx.
			Assert.Equal(HttpStatusCode.Found,objResponse.StatusCode);
			Assert.Equal("/default.aspx",objResponse.Headers.Location.OriginalString);
		}

		[Theory]
		[InlineData("LingDaoLeiXing","txtMiaoShu","txtLeiXingDaiMa")]
		[InlineData("LingDaoShiYouXinXi","txtMingCheng","")]
		public void AddListChangeDelete(string strPage,string strTextField,string strCodeField)
		{
			string strList="/PRITATOLingDaoRiCheng/"+strPage+"_List.aspx";
			string strEdit="/PRITATOLingDaoRiCheng/"+strPage+"_Edit.aspx";
			foreach (string strName in new string[]{"甲记录","乙记录"})
			{
				string strSaved=objClient.Post(strEdit,"CommandType","save",strTextField,strName,"txtCiXu","5",strCodeField,"2");
				Assert.Contains("保存成功",strSaved);
			}
			// Sorting by HangBiaoShi descending puts the newest keys first, so both rows just
			// saved land on the first page.
			string strHtml=objClient.Post(strList,"ordercolumn","HangBiaoShi","ordertype","DESC");
			string strJia=Client.RowBiaoShi(strHtml,"甲记录");
			string strYi=Client.RowBiaoShi(strHtml,"乙记录");

			Assert.Contains("value=\"甲记录\"",objClient.Get(strEdit+"?HangBiaoShi="+strJia));
			// Posting HangBiaoShi turns the save into an update, so the key must stay the same
			// under the new name.
			objClient.Post(strEdit,"CommandType","save","HangBiaoShi",strJia,strTextField,"丙记录","txtCiXu","6",strCodeField,"2");
			strHtml=objClient.Post(strList,"ordercolumn","HangBiaoShi","ordertype","DESC");
			Assert.Equal(strJia,Client.RowBiaoShi(strHtml,"丙记录"));
			// The angle brackets match whole cell text, so only a cell holding exactly the old
			// name counts.
			Assert.DoesNotContain(">甲记录<",strHtml);

			Assert.Contains("删除成功",objClient.Post(strEdit,"CommandType","delete","HangBiaoShi",strJia));
			Assert.Contains("错误:",objClient.Get(strEdit+"?HangBiaoShi="+strJia));
			strHtml=objClient.Post(strList,"CommandType","delete","hidDelHangBiaoShis",strYi,"ordercolumn","HangBiaoShi","ordertype","DESC");
			Assert.DoesNotContain(">丙记录<",strHtml);
			Assert.DoesNotContain(">乙记录<",strHtml);
		}

		[Fact]
		public void ListPagesSortsAndRefusesUnsafeOrderColumn()
		{
			string strList="/PRITATOLingDaoRiCheng/LingDaoLeiXing_List.aspx";
			// CiXu 900 to 911 put "页11" highest among these rows, and twelve rows guarantee at
			// least two pages.
			for (int intIndex=0;intIndex<12;intIndex++)
			{
				objClient.Post("/PRITATOLingDaoRiCheng/LingDaoLeiXing_Edit.aspx","CommandType","save","txtLeiXingDaiMa","1","txtMiaoShu","页"+intIndex,"txtCiXu",(900+intIndex).ToString());
			}
			Assert.Equal(10,Regex.Matches(objClient.Get(strList),"chkHangBiaoShi").Count);
			// A page number past the end is clamped to the last page, which cannot be 1 with
			// twelve or more rows.
			Match objPage=Regex.Match(objClient.Post(strList,"curpage","99"),"第(\\d+)/(\\d+)页");
			Assert.Equal(objPage.Groups[2].Value,objPage.Groups[1].Value);
			Assert.NotEqual("1",objPage.Groups[1].Value);

			string strSorted=objClient.Post(strList,"ordercolumn","CiXu","ordertype","DESC");
			Assert.Equal(Client.RowBiaoShi(strSorted,"页11"),Regex.Match(strSorted,"chkHangBiaoShi\" value=\"(\\d+)").Groups[1].Value);
			// An order column ending in a semicolon is not applied: ten rows still come back, but
			// the first is not the highest CiXu.
			string strRefused=objClient.Post(strList,"ordercolumn","CiXu;","ordertype","DESC");
			Assert.Equal(10,Regex.Matches(strRefused,"chkHangBiaoShi").Count);
			Assert.NotEqual(Client.RowBiaoShi(strSorted,"页11"),Regex.Match(strRefused,"chkHangBiaoShi\" value=\"(\\d+)").Groups[1].Value);
		}
	}
}

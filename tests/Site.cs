/*
 * Builds the site once per test run. Each fixture then copies the web folder without its .db files
 * into a new temporary directory, starts start.sh on a free loopback port, and polls the home page
 * until it answers. Sql runs sqlite3 on that copy's database. SignIn posts the sign-in form
 * through a client that keeps cookies, and Client's Get and Post assert the status and return the
 * body. Dispose stops the server and deletes the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace PRITATO.LingDaoRiCheng.Tests
{
	/// <summary>
	/// 按启动命令（start.sh）生成并启动网站：网站根目录复制到临时目录，数据库是新建的。
	/// </summary>
	public class Site : IDisposable
	{
		/// <summary>
		/// Set only after Run has asserted exit code 0, so after a failed build the next fixture
		/// builds again.
		/// </summary>
		private static bool blnBuilt=false;	//各测试类共用一次生成
		private Process objServer;
		private string strWeb;
		private string strBase;

		public Site()
		{
			// Walks up from the test binaries to the first folder that holds start.sh. TrimEnd is
			// needed because BaseDirectory ends in '/', and GetDirectoryName of "a/b/" is still
			// "a/b".
			string strRoot=AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(strRoot,"start.sh")))
			{
				strRoot=Path.GetDirectoryName(strRoot.TrimEnd('/'));
			}
			if (!blnBuilt)
			{
				Run("dotnet","build",Path.Combine(strRoot,"src","LingDaoRiCheng.csproj"));
				blnBuilt=true;
			}
			strWeb=Directory.CreateTempSubdirectory("LingDaoRiCheng").FullName;
			// Folders are created even for skipped files, so App_Data exists in the copy without
			// its database.
			foreach (string strFile in Directory.GetFiles(Path.Combine(strRoot,"web"),"*",SearchOption.AllDirectories))
			{
				string strTarget=Path.Combine(strWeb,Path.GetRelativePath(Path.Combine(strRoot,"web"),strFile));
				Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
				if (!strFile.EndsWith(".db")) File.Copy(strFile,strTarget);
			}
			// Port 0 lets the OS choose a free port; the listener is stopped so that the server
			// can bind it.
			TcpListener objListener=new TcpListener(IPAddress.Loopback,0);
			objListener.Start();
			int intPort=((IPEndPoint)objListener.LocalEndpoint).Port;
			objListener.Stop();
			ProcessStartInfo objStart=new ProcessStartInfo("bash",Path.Combine(strRoot,"start.sh"));
			objStart.Environment["PORT"]=intPort.ToString();
			objStart.Environment["WEB"]=strWeb;
			// The site is already built above, so start.sh is told to skip building.
			objStart.Environment["SKIP_BUILD"]="1";
			objServer=Process.Start(objStart);
			strBase="http://127.0.0.1:"+intPort;
			HttpClient objHttp=new HttpClient();
			// Waits one second between tries. Exceptions such as a refused connection are retried
			// until intTry passes 120, so the 122nd failed try rethrows.
			for (int intTry=0;;intTry++)
			{
				try
				{
					if (objHttp.GetAsync(strBase+"/default.aspx").Result.StatusCode==HttpStatusCode.OK) break;
				}
				catch (Exception)
				{
					if (intTry>120) throw;
				}
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// 运行命令并等它成功结束
		/// </summary>
		private static void Run(string strFile,params string[] arrArguments)
		{
			// Arguments are passed as a list, not through a shell; a nonzero exit fails the
			// calling test.
			Process objProcess=Process.Start(new ProcessStartInfo(strFile,arrArguments));
			objProcess.WaitForExit();
			Assert.Equal(0,objProcess.ExitCode);
		}

		/// <summary>
		/// 在网站的数据库上执行 SQL（如加入机构目录的行）
		/// </summary>
		public void Sql(string strSql)
		{
			Run("sqlite3",Path.Combine(strWeb,"App_Data","LingDaoRiCheng.db"),strSql);
		}

		/// <summary>
		/// 不登录的客户端：带 Cookie，不跟随跳转
		/// </summary>
		public HttpClient NewHttpClient()
		{
			// Redirects are not followed, so a redirect reaches Post and fails its 200 check. The
			// cookie container keeps the sign-in session for later requests.
			HttpClientHandler objHandler=new HttpClientHandler();
			objHandler.AllowAutoRedirect=false;
			objHandler.CookieContainer=new CookieContainer();
			HttpClient objHttp=new HttpClient(objHandler);
			objHttp.BaseAddress=new Uri(strBase);
			return objHttp;
		}

		/// <summary>
		/// 通过登录页替身登录的客户端
		/// </summary>
		public Client SignIn(string strUserBiaoShi,string strUserName)
		{
			Client objClient=new Client(NewHttpClient());
			// The reply is not checked, so a failed sign-in only shows in later requests.
			objClient.Post("/default.aspx","txtUserBiaoShi",strUserBiaoShi,"txtUserName",strUserName);
			return objClient;
		}

		public void Dispose()
		{
			// Kills the whole tree, since bash is the parent of the server, and waits for it
			// before deleting the files.
			objServer.Kill(true);
			objServer.WaitForExit();
			Directory.Delete(strWeb,true);
		}
	}

	/// <summary>
	/// 已登录的客户端
	/// </summary>
	public class Client
	{
		private HttpClient objHttp;

		public Client(HttpClient Http)
		{
			objHttp=Http;
		}

		/// <summary>
		/// 取页面：页面须以 utf-8 声明编码，浏览器才不会读成乱码
		/// </summary>
		public string Get(string strPath)
		{
			// Non-2xx statuses throw. The charset must be exactly "utf-8".
			HttpResponseMessage objResponse=objHttp.GetAsync(strPath).Result.EnsureSuccessStatusCode();
			Assert.Equal("utf-8",objResponse.Content.Headers.ContentType.CharSet);
			return objResponse.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// 提交表单：参数为名称、值交替
		/// </summary>
		public string Post(string strPath,params string[] arrPairs)
		{
			List<KeyValuePair<string,string>> lstFields=new List<KeyValuePair<string,string>>();
			// Pairs alternate name and value; an odd count throws when the last name has no value.
			for (int intIndex=0;intIndex<arrPairs.Length;intIndex+=2)
			{
				lstFields.Add(new KeyValuePair<string,string>(arrPairs[intIndex],arrPairs[intIndex+1]));
			}
			HttpResponseMessage objResponse=objHttp.PostAsync(strPath,new FormUrlEncodedContent(lstFields)).Result;
			Assert.Equal(HttpStatusCode.OK,objResponse.StatusCode);
			return objResponse.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// 列表中含文字 strText 的那一行的行标识（复选框的值）
		/// </summary>
		public static string RowBiaoShi(string strHtml,string strText)
		{
			// The tempered ((?!</tr>).)* keeps the match inside one row. The first match in the
			// document wins, and the row must be on one line because '.' skips newlines. For
			// example, value="17"></td><td>周会</td> gives "17".
			Match objMatch=Regex.Match(strHtml,"name=\"chkHangBiaoShi\" value=\"(\\d+)\"></td>((?!</tr>).)*>"+Regex.Escape(strText)+"<");
			Assert.True(objMatch.Success,strText+" 不在列表中");
			return objMatch.Groups[1].Value;
		}
	}
}

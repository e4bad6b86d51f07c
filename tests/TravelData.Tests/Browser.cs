namespace TravelData.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Net.Http;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Xunit;

	/// <summary>
	/// ./start で起動したプログラムです。テストの終わりに止めます。
	/// </summary>
	public class Server : IDisposable
	{
		Process start = Process.Start("bash", Path.Combine(AppContext.BaseDirectory, "../../../../../start"));

		public Server()
		{
			for(int i = 0; i < 300; i++, Thread.Sleep(1000)) {
				try {
					new Browser().Get("Login.aspx");
					return;
				}catch(Exception) {
				}
			}
			throw new TimeoutException("Login.aspx に接続できません．");
		}

		public void Dispose()
		{
			Process.Start("kill", start.Id.ToString()).WaitForExit();
			start.WaitForExit();
		}
	}

	[CollectionDefinition("server")]
	public class ServerCollection : ICollectionFixture<Server> {}

	/// <summary>
	/// セッションの Cookie を保ち，表示したページの隠しフィールドをポストバックするクライアントです。
	/// </summary>
	public class Browser
	{
		HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
			{ BaseAddress = new Uri("http://127.0.0.1:8080/") };
		public string Page;
		public string Html;

		public string Get(string page)
		{
			HttpResponseMessage r = http.GetAsync(page).Result;
			r.EnsureSuccessStatusCode();
			Page = r.RequestMessage.RequestUri.AbsolutePath;
			return Html = r.Content.ReadAsStringAsync().Result;
		}

		public string Post(params string[] fields)
		{
			var form = new Dictionary<string, string>();
			foreach(Match m in Regex.Matches(Html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")) {
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			}
			for(int i = 0; i < fields.Length; i += 2) {
				form[fields[i]] = fields[i + 1];
			}
			HttpResponseMessage r = http.PostAsync(Page, new FormUrlEncodedContent(form)).Result;
			r.EnsureSuccessStatusCode();
			Page = r.RequestMessage.RequestUri.AbsolutePath;
			return Html = r.Content.ReadAsStringAsync().Result;
		}

		public string Mes
		{
			get { return Regex.Match(Html, "id=\"mes\"[^>]*>([^<]*)<").Groups[1].Value; }
		}

		// the grid row that holds text, or null
		public string Row(string text)
		{
			Match m = Regex.Match(Html, "<tr>((?:(?!</tr>).)*" + Regex.Escape(text) + ".*?)</tr>", RegexOptions.Singleline);
			return m.Success ? m.Groups[1].Value : null;
		}

		public static Browser Login(string empid, string passwd)
		{
			Browser b = new Browser();
			b.Get("Login.aspx");
			b.Post("txtEmpid", empid, "txtPasswd", passwd, "btnLogin", "ログイン");
			return b;
		}

		public void Add(string tdate, string visitto)
		{
			Get("AddTravelData.aspx");
			Post("txtTdate", tdate, "txtVisitTo", visitto, "drpDirection", "片道", "txtDepart", "東京",
				"txtArrival", "大阪", "txtTravelWay", "新幹線", "txtReason", "商談", "txtFare", "13870", "btnAdd", "登録");
		}

		public void Search(string from, string to)
		{
			Get("TravelDataList.aspx");
			Post("txtFrom", from, "txtTo", to, "btnSearch", "検索");
		}
	}
}

namespace TravelData.Tests
{
	using System;
	using System.Diagnostics;
	using System.Text.RegularExpressions;
	using Xunit;

	[Collection("server")]
	public class PageTests
	{
		// 実行ごとに別の訪問先にして，前の実行のデータと区別します
		string tag = "訪問先" + Guid.NewGuid().ToString("N").Substring(0, 8);

		[Fact]
		public void LoginLandsOnMenuOrShowsWhyNot()
		{
			Browser b = Browser.Login("E001", "pass1");
			Assert.Equal("/menu.aspx", b.Page);
			Assert.Contains("href=\"AddTravelData.aspx\"", b.Html);
			Assert.Contains("href=\"TravelDataList.aspx\"", b.Html);
			Assert.Contains("href=\"Approve.aspx\"", b.Html);

			b = Browser.Login("E001", "wrong");
			Assert.Equal("入力されたパスワードは誤っています．", b.Mes);
			b = Browser.Login("NOBODY", "pass1");
			Assert.Equal("入力された社員IDは誤っています．", b.Mes);

			// パスワードは平文でなく bcrypt のハッシュで持ちます
			Process psql = Process.Start(new ProcessStartInfo("psql", "postgresql://traveldata:traveldata@localhost/traveldata -tAc \"select passwd from user_tbl where empid = 'E001'\"")
				{ RedirectStandardOutput = true });
			Assert.StartsWith("$2a$", psql.StandardOutput.ReadToEnd());
		}

		[Fact]
		public void RegisteredApplicationsAreListedByTravelDate()
		{
			Browser b = Browser.Login("E002", "pass2");
			b.Get("AddTravelData.aspx");
			Assert.Contains("佐藤花子(E002)", b.Html);
			b.Add("2020-01-15", tag + "a");
			Assert.Equal("旅費申請データを 1 件登録しました．", b.Mes);
			Assert.DoesNotContain(tag, b.Html);
			b.Add("2020-03-15", tag + "b");
			Browser.Login("E003", "pass3").Add("2020-01-16", tag + "c");

			b.Search("2020-01-01", "2020-01-31");
			Assert.Contains("佐藤花子", b.Html);
			Assert.Matches("E002.*2020.*" + tag + "a</td><td>片道</td><td>東京</td><td>大阪</td><td>新幹線</td><td>商談</td><td>13870</td><td>registerd</td><td>&nbsp;</td>",
				b.Row(tag + "a"));
			Assert.Null(b.Row(tag + "b"));
			Assert.Null(b.Row(tag + "c"));

			// 読めない日付は，ページを落とさずに理由を示します
			b.Search("", "2020-01-31");
			Assert.NotEqual("", b.Mes);
		}

		[Fact]
		public void UnparseableTravelDateAddsNothing()
		{
			Browser b = Browser.Login("E002", "pass2");
			b.Add("来週", tag);
			Assert.NotEqual("", b.Mes);
			Assert.DoesNotContain("登録しました", b.Mes);
			b.Search("1900-01-01", "2999-12-31");
			Assert.Null(b.Row(tag));
		}

		[Fact]
		public void SameDepartmentApprovesAnApplication()
		{
			Browser.Login("E002", "pass2").Add("2020-05-20", tag);
			Browser other = Browser.Login("E003", "pass3");
			other.Get("Approve.aspx");
			Assert.Null(other.Row(tag));

			Browser b = Browser.Login("E001", "pass1");
			b.Get("Approve.aspx");
			Assert.Contains("山田太郎(E001)", b.Html);
			string select = Regex.Match(b.Row(tag), "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
			b.Post("__EVENTTARGET", select, "__EVENTARGUMENT", "");
			Assert.Matches("<td>approved</td><td>\\d+/\\d+/\\d{4} ", b.Row(tag));
			b.Post("btnUpdate", "更新");
			Assert.Equal("", b.Mes);
			b.Get("Approve.aspx");
			Assert.Null(b.Row(tag));

			Browser applicant = Browser.Login("E002", "pass2");
			applicant.Search("2020-05-20", "2020-05-20");
			Assert.Contains("<td>approved</td>", applicant.Row(tag));
		}
	}
}

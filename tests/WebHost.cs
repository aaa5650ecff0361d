/*
 * An xUnit collection fixture that is built once for the "web" collection. It copies the built
 * assemblies into the test app's bin, starts the serving script and polls until the page answers;
 * Dispose stops the process group. Its static helpers fetch and post the page and pull the state
 * and log spans that the tests assert on.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Serves tests/webapp on 127.0.0.1 through example/serve.sh (mono-fastcgi-server4 behind
	/// nginx), with the built assemblies in its bin/, for the tests that run a real page.
	/// </summary>
	public sealed class WebHost : IDisposable
	{
		public const int Port = 8091;
		public const string UpLevelAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
		public const string DownLevelAgent = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
		public static readonly string Repo = FindRepo();
		readonly Process server;

		public WebHost()
		{
			string app = Path.Combine(Repo, "tests", "webapp");
			string bin = Path.Combine(app, "bin");
			Directory.CreateDirectory(bin);
			// Only the control and Shared assemblies are copied, with overwrite, so each run
			// serves the current build.
			foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
			{
				string name = Path.GetFileName(dll);
				if (name.StartsWith("Infragistics.WebUI.UltraWebTab.v") || name.StartsWith("Infragistics.WebUI.Shared"))
					File.Copy(dll, Path.Combine(bin, name), true);
			}
			// setsid starts the script in a new session, so its process group id is the started
			// process's id, and Dispose's kill of the negative id reaches the script and
			// everything it spawned.
			server = Process.Start(new ProcessStartInfo("setsid", "bash example/serve.sh tests/webapp " + Port) { WorkingDirectory = Repo, UseShellExecute = false });
			// Up to 120 tries, 500 ms apart, which is about a minute; a WebException means the
			// server is not answering yet, and any other error propagates.
			for (int i = 0; i < 120; i++)
			{
				try { Get(""); return; }
				catch (WebException) { Thread.Sleep(500); }
			}
			throw new Exception("the test web app did not start");
		}

		public void Dispose()
		{
			Process.Start("kill", "-TERM -- -" + server.Id).WaitForExit();
		}

		static string FindRepo()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs up from the output folder to the one holding the project file. TrimEnd
			// removes the trailing slash, without which GetDirectoryName would return the same
			// folder.
			while (!File.Exists(Path.Combine(dir, "Infragistics.WebUI.UltraWebTab.csproj")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		static WebClient Client(string agent)
		{
			WebClient c = new WebClient();
			c.Headers[HttpRequestHeader.UserAgent] = agent;
			return c;
		}

		/// <summary>
		/// By default the page is asked for as the MSIE 6 agent, the up-level one; the tests pass
		/// DownLevelAgent to get the down-level output.
		/// </summary>
		public static string Get(string query, string agent = UpLevelAgent)
		{
			return Client(agent).DownloadString("http://127.0.0.1:" + Port + "/Default.aspx" + query);
		}

		/// <summary>Posts the page back with its view state and the given fields.</summary>
		public static string Post(string query, string page, NameValueCollection fields, string agent = UpLevelAgent)
		{
			NameValueCollection form = new NameValueCollection();
			// Carries over the page's hidden "__" fields, such as the view state, HTML-decoding
			// their attribute values, and then adds the test's fields.
			foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			form.Add(fields);
			return System.Text.Encoding.UTF8.GetString(Client(agent).UploadValues("http://127.0.0.1:" + Port + "/Default.aspx" + query, form));
		}

		public static string State(string page)
		{
			// Gives an empty string when the span is missing, because a failed match's group value
			// is empty.
			return Regex.Match(page, "<span id=\"state\">([^<]*)</span>").Groups[1].Value;
		}

		public static string Log(string page)
		{
			return Regex.Match(page, "<span id=\"log\">([^<]*)</span>").Groups[1].Value;
		}
	}

	/// <summary>
	/// Ties the "web" collection to one shared WebHost, and xUnit runs the classes in one
	/// collection one after another, not in parallel.
	/// </summary>
	[CollectionDefinition("web")]
	public class WebCollection : ICollectionFixture<WebHost> { }
}

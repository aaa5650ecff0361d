using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	[Collection("web")]
	public class ClientScriptTests
	{
		/// <summary>The client script switches tabs in a real DOM (jsdom) and its records come back through a postback.</summary>
		[Fact]
		public void ClickSwitchesTabsAndSetterRecordsPostBack()
		{
			ProcessStartInfo info = new ProcessStartInfo("node", "tabswitch.js http://127.0.0.1:" + WebHost.Port + "/Default.aspx?handler=off")
			{
				WorkingDirectory = Path.Combine(WebHost.Repo, "tests", "js"),
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			Process node = Process.Start(info);
			string output = node.StandardOutput.ReadToEnd() + node.StandardError.ReadToEnd();
			node.WaitForExit();
			Assert.True(node.ExitCode == 0, output);
		}
	}
}

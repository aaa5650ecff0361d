using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>The control's jobs through a real page, over a first request and a postback.</summary>
	[Collection("web")]
	public class PageTests
	{
		static NameValueCollection Fields(params string[] pairs)
		{
			NameValueCollection c = new NameValueCollection();
			for (int i = 0; i < pairs.Length; i += 2)
				c[pairs[i]] = pairs[i + 1];
			return c;
		}

		[Fact]
		public void PostedSelectionRaisesTabClickOnceWithTheTag()
		{
			string page = WebHost.Get("");
			string back = WebHost.Post("", page, Fields("tabs", "1"));
			Assert.Equal("click:Two:t2;", WebHost.Log(back));
			Assert.Contains(";sel=1;", WebHost.State(back));

			// a down-level link sets the field through the form's name and posts back the index
			// too: the form must carry that name, and TabClick is still raised once
			page = WebHost.Get("", WebHost.DownLevelAgent);
			Match link = Regex.Match(page, "javascript:document\\.(\\w+)\\.(\\w+)\\.value='2';__doPostBack\\('(\\w+)','2'\\)");
			Assert.True(link.Success, "no down-level link to the third tab");
			Assert.Matches("<form [^>]*name=\"" + link.Groups[1].Value + "\"", page);
			back = WebHost.Post("", page, Fields(link.Groups[2].Value, "2", "__EVENTTARGET", link.Groups[3].Value, "__EVENTARGUMENT", "2"), WebHost.DownLevelAgent);
			Assert.Equal("click:Three:;", WebHost.Log(back));
			Assert.Contains(";sel=2;", WebHost.State(back));
		}

		[Fact]
		public void EmptyOrMalformedPostedValuesChangeNothing()
		{
			string page = WebHost.Get("?do=object");
			// empty, a selection that is not a number or out of range, a record whose id is not a number
			foreach (string value in new[] { "", "x", "99999", "1\u0001x\u00022\u0002Renamed" })
			{
				string back = WebHost.Post("", page, Fields("tabs", value));
				Assert.Equal("", WebHost.Log(back));
				Assert.Contains("items=One,,Two,Three,;sel=1;", WebHost.State(back));
			}
			// an event argument out of range is ignored too
			Assert.Equal("", WebHost.Log(WebHost.Post("", page, Fields("tabs", "", "__EVENTTARGET", "tabs", "__EVENTARGUMENT", "99999"))));
		}

		[Fact]
		public void PostedRecordsChangeTabsAndControl()
		{
			string page = WebHost.Get("");
			// tab 2 (Two): text, tooltip, hidden; tab 3 (Three): disabled; 0 (the control): disabled
			string records = "0\u00012\u00022\u0002Renamed\u00023\u0002Tip\u00020\u0002\u00013\u00021\u0002\u00010\u00021\u0002";
			string back = WebHost.Post("", page, Fields("tabs", records));
			Assert.Contains("items=One,,Renamed-hidden,Three-disabled,;", WebHost.State(back));
			Assert.Contains(";enabled=False;", WebHost.State(back));
			Assert.Contains("title=\"Tip\"", back);
		}

		[Fact]
		public void CodeChangesSurviveThePostback()
		{
			string page = WebHost.Get("?do=modify");
			string expected = "items=,One,Second,Added,;sel=2;index=3;object=Added;back=Yellow;over=over;shift=3;";
			Assert.Contains(expected, WebHost.State(page));
			string back = WebHost.Post("", page, Fields());
			Assert.Contains(expected, WebHost.State(back));
			Assert.Contains("pane One", back);

			// with every tab removed, the tabs stay removed
			page = WebHost.Get("?do=clear");
			Assert.Contains("items=;", WebHost.State(page));
			Assert.Contains("items=;", WebHost.State(WebHost.Post("", page, Fields())));
		}

		[Fact]
		public void PanesHoldTemplatesUserControlsAndWorkingButtons()
		{
			string page = WebHost.Get("");
			Assert.Contains("pane One", page);
			Assert.Contains("pane Two", page);
			Assert.Contains("user control pane", page);
			Assert.Contains(";find=True,True;uc=Pane;", WebHost.State(page));
			string button = System.Text.RegularExpressions.Regex.Match(page, "name=\"([^\"]*btn)\"").Groups[1].Value;
			string back = WebHost.Post("", page, Fields(button, "Press", "tabs", "0"));
			Assert.Equal("button;", WebHost.Log(back));
		}

		[Fact]
		public void UpLevelPageRegistersScriptsAndAsksForPostBackOnlyWhenNeeded()
		{
			string page = WebHost.Get("");
			Assert.Contains("src=\"/ig_common/webtab2/ig_webtab.js\"", page);
			Assert.Contains("src=\"/ig_common/scripts/ig_csom.js\"", page);
			Assert.Contains("igtab_init(\"tabs\", 0, \"\u0001\u0002\", [\"tabs\u00011\u00011\u0001", page);
			Assert.Contains("[\"tabs\u00011\u0001\u0001", WebHost.Get("?handler=off"));
			Assert.Contains("[\"tabs\u00011\u00011\u0001", WebHost.Get("?handler=off&auto=on"));
		}

		[Fact]
		public void SelectionFollowsIndexObjectAndGivesWayToVisibleEnabledTabs()
		{
			// collection index 2 is the tab Two
			Assert.Contains(";sel=1;index=2;object=Two;", WebHost.State(WebHost.Get("?do=index")));
			Assert.Contains(";sel=1;index=2;object=Two;", WebHost.State(WebHost.Get("?do=object")));
			// a hidden selected tab gives way to the one before it, a disabled first tab to the next
			Assert.Contains(";sel=0;index=0;object=One;", WebHost.State(WebHost.Get("?do=hidden")));
			Assert.Contains(";sel=1;index=2;object=Two;", WebHost.State(WebHost.Get("?do=disabled")));
		}
	}
}

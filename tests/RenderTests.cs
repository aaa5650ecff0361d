/*
 * Renders the control without a web server. MakeTabs builds a page with a form and five items,
 * Render calls the protected OnPreRender by reflection and then RenderControl into a string, and
 * the tests match the HTML for the up-level and down-level targets. The last test shows that the
 * public constructor fails the licence check, so the fixtures are made by TabFactory.Create.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebTab;
using Xunit;

namespace Tests
{
	public class RenderTests
	{
		/// <summary>Tabs One, a separator, Two (selected), Three, Four in a form of a page, each pane with a text.</summary>
		static UltraWebTab MakeTabs(BrowserTarget target)
		{
			UltraWebTab tab = TabFactory.Create();
			tab.ID = "tabs";
			tab.BrowserTarget = target;
			Page page = new Page();
			HtmlForm form = new HtmlForm { ID = "form1" };
			page.Controls.Add(form);
			form.Controls.Add(tab);
			foreach (string text in new[] { "One", null, "Two", "Three", "Four" })
			{
				if (text == null)
				{
					tab.Tabs.Add(new TabSeparator());
					continue;
				}
				Tab t = new Tab(text);
				tab.Tabs.Add(t);
				t.ContentPane.Controls.Add(new LiteralControl("pane " + text));
			}
			// Tab indexes count tabs only, not the separator, so 1 selects Two, as the ids tabstd0
			// to tabstd3 and tabs_div1 show.
			tab.SelectedTab = 1;
			return tab;
		}

		static string Render(UltraWebTab tab)
		{
			// No page lifecycle runs here, so OnPreRender, which a page would call before
			// rendering, is invoked by hand.
			typeof(UltraWebTab).GetMethod("OnPreRender", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { System.EventArgs.Empty });
			StringWriter s = new StringWriter();
			tab.RenderControl(new HtmlTextWriter(s));
			return s.ToString();
		}

		[Fact]
		public void UpLevelRendersStyleClassesTabsPanesAndInitCall()
		{
			UltraWebTab tab = MakeTabs(BrowserTarget.UpLevel);
			tab.DefaultTabStyle.BackColor = Color.Silver;
			tab.SelectedTabStyle.Font.Bold = true;
			string html = Render(tab);

			// Style class names come from the control's ID: tabs_d for ordinary tabs and tabs_s
			// for the selected one.
			Assert.Contains(".tabs_d{", html);
			Assert.Matches(@"\.tabs_s\{[^}]*font-weight:bold;", html);
			Assert.Matches(@"\.tabs_d\{[^}]*background-color:Silver;", html);
			string[] texts = { "One", "Two", "Three", "Four" };
			for (int i = 0; i < 4; i++)
				Assert.Matches("<td nowrap id=\"tabstd" + i + "\"[^>]*class=\"tabs" + (i == 1 ? "_s" : "_d") + "\"[^>]*> " + texts[i] + " </td>", html);
			// Only the selected pane is shown; every other pane div carries display:none.
			Assert.Matches("<div id=\"tabs_div1\" style=\"width:100%;height:100%;\">pane Two", html);
			foreach (int i in new[] { 0, 2, 3 })
				Assert.Matches("<div id=\"tabs_div" + i + "\" style=\"[^\"]*display:none;", html);
			Assert.Contains("igtab_init(\"tabs\", 1, \"\u0001\u0002\", [\"tabs\u00011\u0001", html);
			// The hidden field named after the control carries the selected tab index.
			Assert.Contains("<input type=\"hidden\" name=\"tabs\" id=\"tabs\" value=\"1\">", html);
			// top tabs: all tabs in one row
			Assert.Matches("tabstd0[^\\n]*\\r\\n\\s*<td nowrap align=\"center\"[^\\n]*\\r\\n\\s*<td nowrap id=\"tabstd1\"", html);
		}

		[Fact]
		public void DownLevelLinksEnabledTabsOnlyAndLeavesHiddenOut()
		{
			UltraWebTab tab = MakeTabs(BrowserTarget.DownLevel);
			tab.TabOrientation = TabOrientation.LeftTop;
			// GetTab also skips the separator: 2 is Three (disabled) and 3 is Four (hidden).
			tab.Tabs.GetTab(2).Enabled = false;
			tab.Tabs.GetTab(3).Visible = false;
			string html = Render(tab);

			string link = "<a href=\"javascript:document.form1.tabs.value='{0}';__doPostBack('tabs','{0}');\">";
			Assert.Contains(string.Format(link, 0), html);
			// Link 1 is the selected tab Two and link 2 the disabled Three, so neither is a link,
			// although both texts still appear.
			Assert.DoesNotContain(string.Format(link, 1), html);
			Assert.DoesNotContain(string.Format(link, 2), html);
			Assert.Contains(" Two ", html);
			Assert.Contains(" Three ", html);
			Assert.DoesNotContain("Four", html);
			Assert.Contains("pane Two", html);
			// The down-level output holds only the selected pane.
			Assert.DoesNotContain("pane One", html);
			Assert.Contains("<input type=\"hidden\" name=\"tabs\" id=\"tabs\" value=\"1\">", html);
			// left tabs: one row each
			Assert.Equal(3, Regex.Matches(html, "<tr>\\s*<td align=\"center\"").Count);
		}

		[Fact]
		public void ConstructorIsBehindTheLicenceCheck()
		{
			Assert.Throws<LicenseException>(() => new UltraWebTab());
		}
	}
}

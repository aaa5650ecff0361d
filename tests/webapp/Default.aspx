<%@ Page Language="C#" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebTab" %>
<script runat="server">
// The test page: the control is made behind the licence check by the tests' TabFactory. The
// query string picks the work of the first request (do=...) and the handlers.
UltraWebTab tabs;

class Pane : ITemplate
{
	string text; EventHandler click;
	public Pane(string text, EventHandler click) { this.text = text; this.click = click; }
	public void InstantiateIn(Control c)
	{
		c.Controls.Add(new Label { ID = "lbl" + text, Text = "pane " + text });
		if (click == null)
			return;
		Button b = new Button { ID = "btn", Text = "Press" };
		b.Click += click;
		c.Controls.Add(b);
	}
}

protected override void OnInit(EventArgs e)
{
	tabs = Tests.TabFactory.Create();
	tabs.ID = "tabs";
	Tab one = new Tab("One") { Tag = "t1", ContentTemplate = new Pane("One", (s, a) => log.Text += "button;") };
	tabs.Tabs.Add(one);
	tabs.Tabs.Add(new TabSeparator());
	tabs.Tabs.Add(new Tab("Two") { Tag = "t2", ContentTemplate = new Pane("Two", null) });
	Tab three = new Tab("Three");
	three.ContentPane.UserControlUrl = "Pane.ascx";
	tabs.Tabs.Add(three);
	if (Request.QueryString["handler"] != "off")
		tabs.TabClick += (s, a) => log.Text += "click:" + a.Tab.Text + ":" + a.Data + ";";
	tabs.AutoPostBack = Request.QueryString["auto"] == "on";
	holder.Controls.Add(tabs);
	base.OnInit(e);
}

protected void Page_Load(object sender, EventArgs e)
{
	if (IsPostBack)
		return;
	switch (Request.QueryString["do"])
	{
		case "modify":
			tabs.Tabs.Add(new Tab("Added"));
			tabs.Tabs.Remove(tabs.Tabs[3]);
			TabItem first = tabs.Tabs[0];
			tabs.Tabs.Remove(first);
			tabs.Tabs.Insert(1, first);
			tabs.Tabs.GetTab(1).Text = "Second";
			tabs.DefaultTabStyle.BackColor = Color.Yellow;
			tabs.ClientSideEvents.MouseOver = "over";
			tabs.RoundedImage.ShiftOfImages = 3;
			tabs.SelectedTab = 2;
			break;
		case "clear":
			tabs.Tabs.Clear();
			break;
		case "index":
			tabs.SelectedTabIndex = 2;
			break;
		case "object":
			tabs.SelectedTabObject = tabs.Tabs.GetTab(1);
			break;
		case "hidden":
			tabs.SelectedTab = 1;
			tabs.Tabs.GetTab(1).Visible = false;
			break;
		case "disabled":
			tabs.SelectedTab = 0;
			tabs.Tabs.GetTab(0).Enabled = false;
			break;
	}
}

protected override void OnPreRender(EventArgs e)
{
	base.OnPreRender(e);
	string s = "";
	foreach (TabItem item in tabs.Tabs)
		s += item.Text + (item.Visible ? "" : "-hidden") + (item is Tab && !((Tab)item).Enabled ? "-disabled" : "") + ",";
	Tab t3 = tabs.Tabs.GetTab(2);
	UserControl uc = t3 == null ? null : t3.ContentPane.UserControl;
	Tab t1 = tabs.Tabs.GetTab(0);
	state.Text = "items=" + s + ";sel=" + tabs.SelectedTab + ";index=" + tabs.SelectedTabIndex +
		";object=" + (tabs.SelectedTabObject == null ? "" : tabs.SelectedTabObject.Text) +
		";back=" + tabs.DefaultTabStyle.BackColor.Name + ";over=" + tabs.ClientSideEvents.MouseOver +
		";shift=" + tabs.RoundedImage.ShiftOfImages + ";enabled=" + tabs.Enabled +
		";find=" + (tabs.FindControl("lblTwo") != null) + "," + (t1 != null && t1.FindControl("lblOne") != null) +
		";uc=" + (uc == null ? "" : uc.FindControl("ucLabel") != null ? "Pane" : "?") + ";";
}
</script>
<html><body><form id="form1" runat="server">
<asp:Label ID="log" runat="server" EnableViewState="false" />
<asp:Label ID="state" runat="server" EnableViewState="false" />
<asp:PlaceHolder ID="holder" runat="server" />
</form></body></html>

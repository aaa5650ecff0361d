/*
 * Puts the clicked tab's text in a label; the pane button sets the text of a label found inside
 * the tab control.
 */
using System;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebTab;

public partial class ExamplePage : System.Web.UI.Page
{
	protected void UltraWebTab1_TabClick(object sender, WebTabEvent e)
	{
		clicked.Text = e.Tab.Text;
	}

	protected void PaneButton_Click(object sender, EventArgs e)
	{
		((Label)UltraWebTab1.FindControl("paneLabel")).Text = "The button was pressed:";
	}
}

<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="ExamplePage" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebTab" Assembly="Infragistics.WebUI.UltraWebTab.v2.1" %>
<html>
<head><title>UltraWebTab example</title></head>
<body>
<form id="form1" runat="server">
	<igtab:UltraWebTab ID="UltraWebTab1" runat="server" Width="420px" OnTabClick="UltraWebTab1_TabClick">
		<DefaultTabStyle BackColor="#E0E0E0" />
		<SelectedTabStyle BackColor="White" Font-Bold="true" />
		<Tabs>
			<igtab:Tab Text="First" Tag="first">
				<ContentTemplate>
					<asp:Label ID="paneLabel" runat="server" Text="A button inside the first pane:" />
					<asp:Button ID="paneButton" runat="server" Text="Press" OnClick="PaneButton_Click" />
				</ContentTemplate>
			</igtab:Tab>
			<igtab:TabSeparator />
			<igtab:Tab Text="Second" Tag="second">
				<ContentTemplate>The second pane.</ContentTemplate>
			</igtab:Tab>
			<igtab:Tab Text="Third" Tag="third">
				<ContentTemplate>The third pane.</ContentTemplate>
			</igtab:Tab>
		</Tabs>
	</igtab:UltraWebTab>
	<p>Clicked tab: <asp:Label ID="clicked" runat="server" /></p>
</form>
</body>
</html>

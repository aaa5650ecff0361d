<%@ Control Language="C#" %>
<asp:Label ID="ucLabel" runat="server" Text="user control pane" />

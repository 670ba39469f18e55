<%@ Control Language="C#" Inherits="UserControls.PageMenuMUC" %>
<asp:Literal ID="ltlMenu" runat="server" />

<%@ Control Language="C#" Inherits="UserControls_BestFiveUC" %>
<asp:Panel ID="pnlLookup" runat="server" CssClass="lookup">Exchange <select id="ddlExchange"></select></asp:Panel>
<h2><asp:Label ID="lblSymbol" runat="server" /> <asp:Label ID="lblScripDesc" runat="server" /></h2>
<asp:Panel ID="pnlYield" runat="server">Yield <asp:TextBox ID="txtYield" runat="server" /></asp:Panel>
<asp:GridView ID="gvBestFive" runat="server" CssClass="depth" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<asp:HyperLink ID="lnkBuy" runat="server" Text="Buy" Visible="false" />
<asp:HyperLink ID="lnkSell" runat="server" Text="Sell" Visible="false" />
<asp:Label ID="lblErrorTxt" runat="server" CssClass="error" />

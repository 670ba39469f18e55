<%@ Page Language="C#" %>
<%-- Stand-in for the broker's sign-in service: opens a session for the user that the query string describes. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        FT.TradingBL.User objUser = new FT.TradingBL.User();
        objUser.LoginAllowed = Request.QueryString["LoginAllowed"];
        objUser.ExchangesAllowed = Request.QueryString["ExchangesAllowed"];
        if (Request.QueryString["FIM"] != null)
        {
            objUser.LstMCXSXFIMInstruments = new System.Collections.Generic.List<string>(Request.QueryString["FIM"].Split(','));
        }
        Session["LoggedinUser"] = objUser;
        Response.Write("Signed in");
    }
</script>

/*
 * Code-behind for a depth control: it fills a grid with a scrip's five best price levels from the
 * market feed, shows the encoded symbol and description, points the buy and sell links at order
 * entry, and passes its refresh click to whichever page subscribes.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

public class UserControls_BestFiveUC : System.Web.UI.UserControl
{
    protected Panel pnlLookup;
    protected Panel pnlYield;
    protected Label lblSymbol;
    protected Label lblScripDesc;
    protected GridView gvBestFive;
    protected HyperLink lnkBuy;
    protected HyperLink lnkSell;

    public event EventHandler<EventArgs> btnRefreshEvent;

    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        if (btnRefreshEvent != null)
        {
            // The control reloads nothing itself; the subscriber decides what to refresh.
            btnRefreshEvent(this, e);
        }
    }

    public void SetSymbol(string strSymbol)
    {
        lblSymbol.Text = HttpUtility.HtmlEncode(strSymbol);
    }

    public void SetScripDesc(string strScripDesc)
    {
        lblScripDesc.Text = HttpUtility.HtmlEncode(strScripDesc);
    }

    public void LoadBestFiveDetails(string strSegment, string strToken)
    {
        gvBestFive.DataSource = MarketFeed.GetBestFive(strSegment, strToken);
        gvBestFive.DataBind();
    }

    public void SetBuySellLinks(string strMktId, string strToken)
    {
        // Both links share one query string and differ only in Side, B or S; encoding keeps ids
        // that contain & or = from splitting it.
        string strUrl = "~/src/OrderEntry.aspx?MktId=" + HttpUtility.UrlEncode(strMktId) + "&Token=" + HttpUtility.UrlEncode(strToken) + "&Side=";
        lnkBuy.NavigateUrl = strUrl + "B";
        lnkSell.NavigateUrl = strUrl + "S";
        lnkBuy.Visible = true;
        lnkSell.Visible = true;
    }

    public void HideLookup(int intLookup)
    {
        pnlLookup.Visible = false;
    }

    public void HideYield(string strMktId)
    {
        pnlYield.Visible = false;
    }
}

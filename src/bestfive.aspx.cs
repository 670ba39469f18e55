/*
 * Code-behind for a page that shows one scrip's best-five market depth through the Best5UC user
 * control. On first load it reads the scrip description and a pipe-separated details string from
 * the query string and stores both in hidden fields. It then uses CommonMethods.FindValue on that
 * string to get the token, market id and symbol. On postback it rebuilds these values from the
 * hidden fields, so the hidden fields carry the scrip between requests. Refresh events raised by
 * the control reload depth from those fields, and each load also computes the allowed-exchange
 * string and adjusts the control for mobile and combined-depth modes.
 */
using System;
using System.Web;
using FT.TradingBL;
using FT.GenericBL;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using UserControls;

public class BestFive : FT.BasePage, System.Web.SessionState.IRequiresSessionState
{
    private const string CONST_STR_NA = "NA";
    #region Variables

    protected string strScripDesc = string.Empty;
    protected string strScripDtls = string.Empty;

    public string strRefresh = "0";
    protected string strCSS = string.Empty;
    /// <summary>
    /// Reset to "0" on every load, postbacks included, and set to "1" only when the decoded
    /// IS_COMBINED_DEPTH parameter is exactly "1"; a value of "1" makes the control hide its
    /// lookup.
    /// </summary>
    protected string strIsCombinedDepth = string.Empty;
    protected string strLoginAllowed = string.Empty;


    private string strScripDetails = string.Empty;
    protected string strPageTitle = string.Empty;
    /// <summary>
    /// Filled by SetAllowedExchange; it stays empty when a Module parameter is present but is not
    /// "OE".
    /// </summary>
    protected string strExAllowed = string.Empty;
    protected string strOrderType = string.Empty;
    public string strQuoteSymbol = string.Empty;

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnToken;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnMktId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSymbol;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnScripDesc;
    /// <summary>
    /// Holds the raw pipe-separated details string, so a postback can derive the token, market id
    /// and symbol again without the query string.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnScripDetails;

    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFaceValue;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidCoupon;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFrequency;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidRedumption;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidLastinPayDT;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidNextinPayDT;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSettelmentDt;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidMYear;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidDYear;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidPeriod;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidNoCoupon;
    
    protected UserControls_BestFiveUC Best5UC;
    protected PageMenuMUC PageMenuUC1;
    protected System.Web.UI.HtmlControls.HtmlForm frmBestFive;
    private string[] arrScripDtls;
    private string[] arrScripDetails;
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;
    /// <summary>
    /// Loaded from the session on first use inside SetAllowedExchange.
    /// </summary>
    private FT.TradingBL.User objUser;
    #endregion
    #region Events

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // Handlers attached in code are not kept across requests, so this runs on every load;
            // without it a refresh click on a postback would reach no handler.
            Best5UC.btnRefreshEvent += new EventHandler<EventArgs>(Best5UC_btnRefreshEvent);
            IsMobileRequest = FT.Utility.IsMobileDevice();
            strCSS = FT.Utility.IncludeCSS("BestFive");
            string exchSegmentId = "";
            strIsCombinedDepth = "0";
            strLoginAllowed = CommonMethods.ReturnLoginAllowedArray(FT.SessionManager.GetLoggedinUser.LoginAllowed);
            if (IsMobileRequest)
            {
                // The page menu is built only for mobile requests.
                PageMenuUC1.CreatePageMenu("BestFive");
            }
            if (this.Page.IsPostBack == false)
            {
                if (base.Request.QueryString.Count > 0)
                {

                    if (base.Request.QueryString["ScripDescription"] != null)
                    {
                        strScripDesc = HttpUtility.HtmlDecode(base.Request.QueryString["ScripDescription"].ToString());
                        // Any "AMP;" text left after HTML-decoding becomes an ampersand, e.g.
                        // "XAMP;Y" becomes "X&Y".
                        if (strScripDesc.IndexOf("AMP;") != -1)
                        {
                            strScripDesc = strScripDesc.Replace("AMP;", "&");
                        }

                        Best5UC.SetScripDesc(strScripDesc);
                        hdnScripDesc.Value = strScripDesc;
                    }

                    if (base.Request.QueryString["SD"] != null)
                    {
                        strScripDtls = HttpUtility.HtmlDecode(base.Request.QueryString["SD"].ToString().Trim());

                    }

                    // A missing parameter decodes to null, fails the comparison and leaves the
                    // flag at "0".
                    if (HttpUtility.HtmlDecode(Request.QueryString["IS_COMBINED_DEPTH"]) == "1")
                        strIsCombinedDepth = "1";


                    // Set even when SD is absent, in which case an empty string is stored and
                    // postbacks skip the parse.
                    hdnScripDetails.Value = strScripDtls;
                    if (IsTabletRequest)
                    {
                        // Each of these bond parameters must be present, because calling ToString
                        // on a missing one throws and the catch ends the rest of the load.
                        hidFaceValue.Value = HttpUtility.HtmlDecode(Request.QueryString["FaceValue"].ToString().Trim());
                        hidCoupon.Value = HttpUtility.HtmlDecode(Request.QueryString["Coupon"].ToString().Trim());
                        hidFrequency.Value = HttpUtility.HtmlDecode(Request.QueryString["Frequency"].ToString().Trim());
                        hidRedumption.Value = HttpUtility.HtmlDecode(Request.QueryString["Redumption"].ToString().Trim());
                        hidLastinPayDT.Value = HttpUtility.HtmlDecode(Request.QueryString["LastinPayDT"].ToString().Trim());
                        hidNextinPayDT.Value = HttpUtility.HtmlDecode(Request.QueryString["NextinPayDT"].ToString().Trim());
                        hidSettelmentDt.Value = HttpUtility.HtmlDecode(Request.QueryString["sSettelmentDt"].ToString().Trim());
                        hidMYear.Value = HttpUtility.HtmlDecode(Request.QueryString["MYear"].ToString().Trim());
                        hidDYear.Value = HttpUtility.HtmlDecode(Request.QueryString["DYear"].ToString().Trim());
                        hidPeriod.Value = HttpUtility.HtmlDecode(Request.QueryString["Period"].ToString().Trim());
                        hidNoCoupon.Value = HttpUtility.HtmlDecode(Request.QueryString["NoCoupon"].ToString().Trim());
                    }


                    if (strScripDtls.Length > 0)
                    {
                        // Splits on '|' and asks FindValue for the entries under keys 7, 1 and 31,
                        // copying them into the token, market-id and symbol fields and the
                        // control's symbol.
                        arrScripDtls = strScripDtls.Split(Convert.ToChar("|"));
                        if (arrScripDtls != null && arrScripDtls.Length > 0)
                        {
                            hdnToken.Value = CommonMethods.FindValue(arrScripDtls, "7");
                            hdnMktId.Value = CommonMethods.FindValue(arrScripDtls, "1");
                            hdnSymbol.Value = CommonMethods.FindValue(arrScripDtls, "31");
                            Best5UC.SetSymbol(CommonMethods.FindValue(arrScripDtls, "31"));
                        }
                        if (IsMobileRequest)
                        {
                            // Only mobile requests load depth straight away, after mapping the
                            // market id to a segment id; other requests load it only through the
                            // refresh handler.
                            exchSegmentId = CommonMethods.ConvertToMappedSegmentId(hdnMktId.Value.ToString());
                            Best5UC.LoadBestFiveDetails(exchSegmentId, hdnToken.Value);

                        }
                    }
                }
            }
            else
            {
                // The control gets the symbol and description saved on the previous request before
                // the token, market id and symbol are parsed again from the stored details.
                Best5UC.SetSymbol(hdnSymbol.Value);
                Best5UC.SetScripDesc(hdnScripDesc.Value);

                if (hdnScripDetails.Value.Length > 0)
                {
                    arrScripDtls = hdnScripDetails.Value.Split(Convert.ToChar("|"));
                    if (arrScripDtls != null && arrScripDtls.Length > 0)
                    {
                        hdnToken.Value = CommonMethods.FindValue(arrScripDtls, "7");
                        hdnMktId.Value = CommonMethods.FindValue(arrScripDtls, "1");
                        hdnSymbol.Value = CommonMethods.FindValue(arrScripDtls, "31");
                    }
                }
            }


            // Runs on first loads and postbacks alike, after the hidden fields have been filled.
            SetAllowedExchange();
            if (IsMobileRequest)
            {
                Label lblError = (Label)Best5UC.FindControl("lblErrorTxt");
                // With no LOGINALLOWEDERROR value, buy and sell links are built from the market id
                // and token; otherwise the HTML-encoded message goes into the control's error
                // label.
                if (base.Request["LOGINALLOWEDERROR"] == null)
                {
                    Best5UC.SetBuySellLinks(hdnMktId.Value, hdnToken.Value);
                }
                else
                    lblError.Text = HttpUtility.HtmlEncode(base.Request.QueryString["LOGINALLOWEDERROR"].ToString());
            }

            if (IsTabletRequest)
            {
                Best5UC.HideYield(hdnMktId.Value);
            }
            if (strIsCombinedDepth == "1")
            {
                Best5UC.HideLookup(1);
            }
        }
        catch (Exception ex)
        {
            // Any failure above is logged and swallowed, so the page still renders with whatever
            // fields were set before the exception.
            ErrorLog.WriteLog("BestFive.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Page_Load has already refreshed hdnMktId and hdnToken by the time this runs on a postback,
    /// so the reload uses the current scrip and the same segment mapping as the mobile first-load
    /// path.
    /// </summary>
    protected void Best5UC_btnRefreshEvent(object sender, EventArgs e)
    {
        Best5UC.LoadBestFiveDetails(CommonMethods.ConvertToMappedSegmentId(hdnMktId.Value.ToString()), hdnToken.Value.ToString());

    }

    #endregion

    #region private Methods
    /// <summary>
    /// Builds strExAllowed from the logged-in user's permissions, choosing the rule from the Module
    /// request value.
    /// </summary>
    private void SetAllowedExchange()
    {
        try
        {
            if (objUser == null)
            {
                objUser = FT.SessionManager.GetLoggedinUser;
            }

            // Presence is checked across all request collections, but the value is read from the
            // query string; only "OE" leads to the OE variant built from LoginAllowed.
            if (base.Request["Module"] != null)
            {
                if (base.Request.QueryString["Module"] == "OE")
                {
                    strExAllowed = CommonMethods.AllowedExchInstForOE(true, true, true, true, objUser.LoginAllowed, null, true);
                }
            }
            else
            {
                // With no Module value, the string is built from the user's ExchangesAllowed and
                // LstMCXSXFIMInstruments.
                strExAllowed = CommonMethods.AllowedExchInst(true, true, true, true, objUser.ExchangesAllowed, objUser.LstMCXSXFIMInstruments, true, false);
            }
        }
        catch (Exception ex)
        {
            // Errors are logged under their own method tag and swallowed, leaving strExAllowed at
            // its earlier value.
            ErrorLog.WriteLog("BestFive", "PopulateDataonPageLoad", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }


    #endregion

}

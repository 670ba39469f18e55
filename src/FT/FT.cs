/*
 * Shared page helpers: a test for a mobile browser on the user agent, a stylesheet link tag under
 * css/, and the logged-in user read back from session state.
 */
using System.Web;

namespace FT
{
    public class BasePage : System.Web.UI.Page
    {
    }

    public class Utility
    {
        public static bool IsMobileDevice()
        {
            string strUserAgent = HttpContext.Current.Request.UserAgent;
            // A request with no user agent counts as not mobile, and the match on Mobi is
            // case-sensitive.
            return strUserAgent != null && strUserAgent.IndexOf("Mobi") != -1;
        }

        public static string IncludeCSS(string strPage)
        {
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"css/" + strPage + ".css\" />";
        }
    }

    public class SessionManager
    {
        public static FT.TradingBL.User GetLoggedinUser
        {
            get
            {
                return (FT.TradingBL.User)HttpContext.Current.Session["LoggedinUser"];
            }
        }
    }
}

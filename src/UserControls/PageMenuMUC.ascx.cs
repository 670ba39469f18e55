/*
 * Builds the site's menu as an HTML list into a literal, showing the named current page as plain
 * text and linking every other page in the table.
 */
namespace UserControls
{
    public class PageMenuMUC : System.Web.UI.UserControl
    {
        // page name, title, address: a row a page of the site
        private static readonly string[,] arrPages = { { "BestFive", "Best Five", "BestFive.aspx" } };

        protected System.Web.UI.WebControls.Literal ltlMenu;

        public void CreatePageMenu(string strPageName)
        {
            string strMenu = string.Empty;
            for (int i = 0; i < arrPages.GetLength(0); i++)
            {
                // The comparison is exact and case-sensitive; a name that matches no row leaves
                // every entry linked.
                if (arrPages[i, 0] == strPageName)
                {
                    strMenu += "<li class=\"current\">" + arrPages[i, 1] + "</li>";
                }
                else
                {
                    strMenu += "<li><a href=\"" + arrPages[i, 2] + "\">" + arrPages[i, 1] + "</a></li>";
                }
            }
            // The whole list replaces the literal's text on each call.
            ltlMenu.Text = "<ul class=\"menu\">" + strMenu + "</ul>";
        }
    }
}

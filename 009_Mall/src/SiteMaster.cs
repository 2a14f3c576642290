/*
 * Master page code-behind that declares the controls from its markup: two content placeholders, a
 * script manager, a login view and two anchors. Its load handler runs no code.
 */
using System.Web.UI;

namespace Mall
{
    public partial class SiteMaster : MasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected System.Web.UI.ScriptManager MasterPageScriptManager;
        protected System.Web.UI.WebControls.LoginView HeadLoginView;
        protected System.Web.UI.HtmlControls.HtmlAnchor HeadHomeLink;
        protected System.Web.UI.HtmlControls.HtmlAnchor HeadAboutLink;
        protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}

/*
 * Lets a visitor register through a CreateUserWizard. On load it copies a site-relative ReturnUrl
 * from the query string into the wizard's continue destination. Once the wizard has created the
 * user, it signs them in with a forms-authentication cookie that does not persist and redirects to
 * that destination.
 */
using System;
using System.Web.UI;

namespace Mall.Account
{
    public partial class Register : Page
    {
        protected System.Web.UI.WebControls.CreateUserWizard RegisterUser;
        protected System.Web.UI.WebControls.CreateUserWizardStep RegisterUserWizardStep;

        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // Only paths that begin with a single "/" are accepted. "/Cart/Cart.aspx" passes, but
            // "//host/x" and "/\host" are ignored, so the wizard keeps its default destination.
            if (returnUrl != null && returnUrl.StartsWith("/") && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\"))
            {
                RegisterUser.ContinueDestinationPageUrl = returnUrl;
            }
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (String.IsNullOrEmpty(continueUrl))
            {
                // With no destination set, "~/" sends the user to the application root.
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}

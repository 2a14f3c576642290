/*
 * At application start, registers every MVC area, then adds this application's routes to the
 * global route table through RegisterRoutes.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Routing;
using System.Web.Mvc;
namespace Shop
{
    public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            
            RegisterRoutes(RouteTable.Routes);
        }
    }
}

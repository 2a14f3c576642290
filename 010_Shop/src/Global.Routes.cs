using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Shop
{
    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "index", action = "index", id = UrlParameter.Optional }
            );
        }

        /// <summary>
        /// The site's files are laid out in lower case and the code writes its URLs in several
        /// cases, so every request path is taken in lower case (the query string is kept).
        /// </summary>
        protected void Application_BeginRequest()
        {
            string path = Request.Path;
            string lower = path.ToLowerInvariant();
            if (path != lower)
            {
                Context.RewritePath(lower, "", Request.QueryString.ToString(), false);
            }
        }
    }
}

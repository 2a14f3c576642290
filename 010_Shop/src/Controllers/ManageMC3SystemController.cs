/*
 * Serves the management area's pages and gates every one except Login on a session entry named
 * Msuser. Each guarded action checks that entry and, when it is absent, redirects to this
 * controller's login action; otherwise it renders its view. Logout ends the session and sends the
 * user back to login.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Shop.Controllers
{
    public class ManageMC3SystemController : Controller
    {

        public ActionResult Index()
        {
            // A missing Msuser session value means no signed-in manager; the same check repeats in
            // every view action below.
            if (HttpContext.Session["Msuser"] == null)
            {

                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        /// <summary>
        /// Login is left unguarded, since guarding it would redirect a signed-out user back to
        /// itself.
        /// </summary>
        public ActionResult Login()
        {
            return View();
        }

        public ActionResult HomePage()
        {
            if (HttpContext.Session["Msuser"] == null)
            {
                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        public ActionResult Pub()
        {
            if (HttpContext.Session["Msuser"] == null)
            {
                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        public ActionResult Sms()
        {
            if (HttpContext.Session["Msuser"] == null)
            {
                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        public ActionResult link()
        {
            if (HttpContext.Session["Msuser"] == null)
            {
                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        public ActionResult UserInfo()
        {
            if (HttpContext.Session["Msuser"] == null)
            {
                return RedirectToAction("login", "managemc3system");
            }
            return View();
        }
        public ActionResult Logout()
        {
            // Abandoning the session drops Msuser, so the guarded actions above redirect
            // afterwards.
            HttpContext.Session.Abandon();
            return RedirectToAction("login", "managemc3system");
        }
        
    }
}

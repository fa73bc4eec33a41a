/*
 * Serves the shopper's product page: without a "key" session value it redirects to Account/Login,
 * otherwise it passes every product to the view through ViewBag.
 */
using System.Linq;
using System.Web.Mvc;
using NewViews.Models;

namespace NewViews.Controllers
{
    public class UserController : Controller
    {
        private EShopDataEntities5 dbEntities = new EShopDataEntities5();

        public ActionResult Index()
        {
            if (Session["key"] == null)
            {
                return RedirectToAction("Login", "Account");
            }
            ViewBag.product = dbEntities.Products.ToList();
            return View();
        }
    }
}

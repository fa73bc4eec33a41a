/*
 * Serves storefront pages from one EShopDataEntities5 context: most actions put the whole product
 * list in ViewBag.product for their view, details shows one product by key, and AddReview saves a
 * posted review.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using NewViews.Models;

namespace NewViews.Controllers
{
    public class HomeController : Controller
    {
        private EShopDataEntities5 dbEntities = new EShopDataEntities5();
        //
        // GET: /Home/
        public ActionResult index()
        {
            ViewBag.product = dbEntities.Products.ToList();
            
           

                return  View();

        }

        public ActionResult contact()
        {

            return View();
        }
        public ActionResult AddReview(ReView user_review)
        {
            // Add only stages the review bound from the request; SaveChanges writes it before the
            // redirect to Index.
            dbEntities.ReViews.Add(user_review);
            dbEntities.SaveChanges();
            return RedirectToAction("Index", "Home");
        }
        public ActionResult About()
        {
            return View();
        }
        public ActionResult indexOut()
        {

            ViewBag.product = dbEntities.Products.ToList();



            return View();

        }
        /// <summary>
        /// With no id supplied, id is 0; a null Find result gives a 404 instead of the view.
        /// </summary>
        public ActionResult details(int id = 0)
        {
            ViewBag.prod = dbEntities.Products.Find(id);
            Product product = dbEntities.Products.Find(id);
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }
        /// <summary>
        /// Laptops, WebCam and Mobile pass the same unfiltered product list; only the rendered view
        /// differs.
        /// </summary>
        public ActionResult Laptops()
        {
            ViewBag.product = dbEntities.Products.ToList();
            return View();
        }
        public ActionResult WebCam()
        {
            ViewBag.product = dbEntities.Products.ToList();
            return View();
        }
        public ActionResult Mobile()
        {
            ViewBag.product = dbEntities.Products.ToList();
            return View();
        }

    }
}

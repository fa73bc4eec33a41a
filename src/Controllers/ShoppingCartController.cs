/*
 * Handles the shopping cart pages for signed-in users. Every action first reads Session["key"]
 * and, when it is null, redirects to Account/Login without doing any work. Cart actions get the
 * current cart from ShoppingCart.GetCart with the request's HttpContext and leave adding,
 * removing, totals and counts to it. Product lookups go through the storeDB context created with
 * the controller.
 */
using System.Linq;
using System.Web.Mvc;
using NewViews.Models;
using NewViews.ViewModels;


namespace NewViews.Controllers
{
    public class ShoppingCartController : Controller
    {
        EShopDataEntities5 storeDB = new EShopDataEntities5();

        public ActionResult Index()
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                // The view model carries both the item list and the total computed by the cart.
                var cart = ShoppingCart.GetCart(this.HttpContext);

                // Set up our ViewModel
                var viewModel = new ShoppingCartViewModel
                {
                    CartItems = cart.GetCartItems(),
                    CartTotal = cart.GetTotal()

                };

                // Return the view


                return View(viewModel);
            }
            else
            {
                return RedirectToAction("Login", "Account");
            }
        }




        public ActionResult AddToCart(int id)
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                // Retrieve the product from the database
                var product = storeDB.Products
                    .SingleOrDefault(p => p.Product_Id == id);
                // SingleOrDefault returns null for an unknown id, so id 5 with no matching
                // Product_Id ends in a 404 and leaves the cart unchanged.
                if (product == null)
                {
                    return HttpNotFound();
                }

                // Add it to the shopping cart
                var cart = ShoppingCart.GetCart(this.HttpContext);

                // The redirect to Index shows the updated cart instead of rendering here, so
                // refreshing the resulting page does not repeat the add.
                cart.AddToCart(product);

                // Go back to the cart page
                return RedirectToAction("Index");

            }
            else
            {
                return RedirectToAction("Login", "Account");
            }
        }





        /// <summary>
        /// Passes the id straight to the cart; no product lookup or existence check happens here.
        /// </summary>
        public ActionResult RemoveFromCart(int id)
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                var cart = ShoppingCart.GetCart(this.HttpContext);

                // Remove from cart
                cart.RemoveFromCart(id);

                // Display the confirmation message


                return View();
            }
            else
            {
                return RedirectToAction("Login", "Account");
            }

        }

        public ActionResult CheckOut()
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Account");
            }
        }


        /// <summary>
        /// Same lookup as HomeController.details but only for a signed-in session; a missing
        /// product or id 0 gives a 404.
        /// </summary>
        public ActionResult Details(int id = 0)
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                ViewBag.prod = storeDB.Products.Find(id);
                var product = storeDB.Products.Find(id);
                if (product == null)
                {
                    return HttpNotFound();
                }
                return View(product);
            }
            else
            {
                return RedirectToAction("Login", "Account");
            }

        }


        /// <summary>
        /// Callable only from within another view's rendering; puts the cart's item count in
        /// ViewData["CartCount"] for the CartSummary partial.
        /// </summary>
        [ChildActionOnly]
        public ActionResult CartSummary()
        {
            object CheckIfLogged = Session["key"];
            if (CheckIfLogged != null)
            {
                var cart = ShoppingCart.GetCart(this.HttpContext);
                ViewData["CartCount"] = cart.GetCount();

                return PartialView("CartSummary");
            }
            else
            {
                return RedirectToAction("Login", "Account");
            }
        }
    }
}

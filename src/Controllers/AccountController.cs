/*
 * Handles sign-up, login and logout. A logged-in identity is the email stored under the session
 * key "key", which AdminController also reads. User passwords are stored through
 * Crypto.HashPassword and checked with Crypto.VerifyHashedPassword. Admin credentials are compared
 * against the stored strings as they are.
 */
using NewViews.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace NewViews.Controllers
{
    public class AccountController : Controller
    {
    
        public IAccountRepository ar;
        /// <summary>
        /// Each controller instance creates its own context, so every request works with a separate
        /// context.
        /// </summary>
        EShopDataEntities5 dbEntities = new EShopDataEntities5();
        public AccountController(IAccountRepository ar)
        {
            this.ar = ar;
        }
        /// <summary>
        /// With this constructor, ar remains null.
        /// </summary>
        public AccountController()
        {

        }


        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Logout()
        {
           
            ShoppingCart cart = ShoppingCart.GetCart(this.HttpContext);
           

            // The cart is emptied before its session entries are removed, while GetCart can still
            // find it.
            cart.EmptyCart();
            // Once "key" is removed, the IsAdmin checks in AdminController send this session to
            // the login page.
            Session.Remove("key");
           
            Session.Remove("CartId");
            return RedirectToAction("index", "Home");
        }
        public ActionResult SignUp()
        {
           
            return View();
        }
        public ActionResult AddUser(User u)
        {
            // Field values are read from the request by name and hashed before saving.
            User user = new User();
            user.First_Name = Request["First_Name"];
            user.Last_Name = Request["Last_Name"];
            user.Email = Request["Email"];
            user.Password = Crypto.HashPassword(Request["Password"]);
            user.Address = Request["Address"];
            dbEntities.Users.Add(user);
            dbEntities.SaveChanges();
            return RedirectToAction("Index", "Home");
        }
        public JsonResult CheckUserName()
        {
            string UserName = Request["Email"];
          
            List<User> user = dbEntities.Users.ToList();
            foreach (User u in user)
            {
                if (u.Email.Equals(UserName))
                {
                    // A false result means the email is already taken; a true result means it is
                    // free.
                    return Json(false, JsonRequestBehavior.AllowGet);
                }
            }

            
            return Json(true, JsonRequestBehavior.AllowGet);
        }
        public ActionResult VerifyLogin()
        {
            string email = Request["email"];
            string password = Request["password"];
            List<Admin> ad = dbEntities.Admins.ToList();
            // The admin table is checked first. An email found in both tables signs in as admin
            // only when the admin password matches; otherwise the user check runs next.
            foreach (Admin a in ad)
            {
                if (a.Email.Equals(email) && a.Password.Equals(password))
                {
                    Session.Add("key", a.Email);
                    return RedirectToAction("AdminHome", "Admin");
                }
            }
            foreach (User u in dbEntities.Users)
            {
                if (u.Email.Equals(email) && Crypto.VerifyHashedPassword(u.Password, password))
                {
                    Session.Add("key", u.Email);
                    return RedirectToAction("Index", "User");
                }
            }

            // No match in either table sends the user back to the login page with no message.
            return RedirectToAction("Login", "Account");
            
        }
        public ActionResult Login()
        {
            

            return View();
        }

    }
}

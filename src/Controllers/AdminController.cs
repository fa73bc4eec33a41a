/*
 * Provides admin pages for viewing reviews and for listing, adding, editing and deleting products.
 * Each action first reads the session's "key" value and passes it to IsAdmin. When that check
 * fails, the request is redirected to Account/Login instead of running the action. Each controller
 * instance keeps one data context for the queries and saves of its request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;
using NewViews.Models;
using Microsoft.EntityFrameworkCore;

namespace NewViews.Controllers
{
    public class AdminController : Controller
    {
        private EShopDataEntities5 dbEntities = new EShopDataEntities5();

        /// <summary>
        /// A null or non-string session value returns false without touching the database;
        /// otherwise the result depends on whether an Admins row has exactly that email.
        /// </summary>
        private bool IsAdmin(Object obj)
        {
            string email = obj as string;
            return email != null && dbEntities.Admins.Any(a => a.Email == email);
        }

        // GET: Admin
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult ShowReviews()
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.ReViews;
                ViewBag.Messages = data.ToList();
                return View();
            }
            return RedirectToAction("Login", "Account");
        }
        public ActionResult AdminHome()
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.Products;
                ViewBag.product = data.ToList();
                return View();
            }
            return RedirectToAction("Login", "Account");
        }
        public ActionResult Gallery()
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.Products;
                ViewBag.product = data.ToList();
                return View();
            }
            return RedirectToAction("Login", "Account");
        }
        public ActionResult AddProduct()
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                return View();
            }
            return RedirectToAction("Login", "Account");
        }
        public ActionResult AddProductDB(HttpPostedFileBase file)
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                Product product = new Product();
                product.Product_Name = Request["category"];
                product.Product_Company = Request["p_company"];
                // Convert.ToInt32 turns a missing field into 0 and throws FormatException for text
                // that is not a number.
                product.Product_Price = Convert.ToInt32(Request["p_price"]);
                product.Product_Quantity = Convert.ToInt32(Request["p_quantity"]);
                product.Product_Color = Request["p_color"];
                // With no upload or an empty file, the product is saved without an image.
                if (file != null && file.ContentLength > 0)
                {
                    product.Product_Image = file.FileName;
                    // Path.GetFileName keeps only the name part of the uploaded path. The file is
                    // written under ~/Images/, and SaveAs overwrites any file already there with
                    // the same name.
                    var fileName = Path.GetFileName(file.FileName);
                    var path = Path.Combine(Server.MapPath("~/Images/"), fileName);
                    file.SaveAs(path);
                }
                dbEntities.Products.Add(product);
                dbEntities.SaveChanges();
            return RedirectToAction("AdminHome", "Admin");
        }
            return RedirectToAction("Login", "Account");
        }
        
        /// <summary>
        /// Without an id, the value 0 is used. When Find returns null, the action responds with
        /// 404.
        /// </summary>
        public ActionResult UpdateProduct(int id = 0)
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.Products;
                ViewBag.prod = data.Find(id);
                // The second Find returns the entity already tracked by the context after the
                // first call, with no new query.
                Product product = data.Find(id);
                if (product == null)
                {
                    return HttpNotFound();
                }
                return View(product);
            }
                return RedirectToAction("Login", "Account");
        }
        [System.Web.Mvc.HttpPost]
        public ActionResult UpdateProductDB(Product update_prod)
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                if (ModelState.IsValid)
                {
                    // The posted object is attached as Modified, so every mapped column is written
                    // from the posted values, including any fields the form omitted.
                    dbEntities.Entry(update_prod).State = EntityState.Modified;
                    dbEntities.SaveChanges();
                    return RedirectToAction("AdminHome");
                }
                // Invalid input re-renders the view with the posted data.
                return View(update_prod);
            }
            return RedirectToAction("Login", "Account");
        }
        /// <summary>
        /// This GET shows the product for confirmation; the actual removal happens in the POST
        /// below.
        /// </summary>
        public ActionResult DeleteProduct(int id = 0)
        {

            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.Products;
                ViewBag.prod = data.Find(id);
                Product product = data.Find(id);
                if (product == null)
                {
                    return HttpNotFound();
                }

                return View(product);
            }
            return RedirectToAction("Login", "Account");
        }
        /// <summary>
        /// ActionName maps this method to the same DeleteProduct URL for POST, while its own C#
        /// name keeps its signature apart from the GET overload.
        /// </summary>
        [System.Web.Mvc.HttpPost, System.Web.Mvc.ActionName("DeleteProduct")]
        public ActionResult DeleteProductDB(int id)
        {
            Object obj = Session["key"];
            if (IsAdmin(obj))
            {
                var data = dbEntities.Products;
                ViewBag.prod = data.Find(id);
                Product product = data.Find(id);
                if (product == null)
                {
                    return HttpNotFound();
                }

                data.Remove(product);
                dbEntities.SaveChanges();
                return RedirectToAction("AdminHome");
            }
            return RedirectToAction("Login", "Account");
        }
       

    }
}

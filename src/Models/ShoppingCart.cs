/*
 * Shopping cart kept as Cart rows in the database and tied to a session. On first use, GetCart
 * stores a new GUID string under the session's "CartId" and builds a cart bound to it. Every other
 * method works on Lines, the query of rows carrying that id, through the cart's own context. The
 * changing methods save at once, and AddToCart keeps one row per product and raises its Count
 * instead of adding rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.EntityFrameworkCore;

namespace NewViews.Models
{
    public class ShoppingCart
    {
        EShopDataEntities5 storeDB = new EShopDataEntities5();
        string ShoppingCartId { get; set; }

        public static ShoppingCart GetCart(HttpContextBase context)
        {
            if (context.Session["CartId"] == null)
            {
                context.Session["CartId"] = Guid.NewGuid().ToString();
            }
            return new ShoppingCart { ShoppingCartId = context.Session["CartId"].ToString() };
        }

        IQueryable<Cart> Lines
        {
            get { return storeDB.Carts.Where(c => c.Cart_Id == ShoppingCartId); }
        }

        public void AddToCart(Product product)
        {
            // SingleOrDefault throws if two rows of this cart hold the same product.
            var cartItem = Lines.SingleOrDefault(c => c.Product_Id == product.Product_Id);
            if (cartItem == null)
            {
                storeDB.Carts.Add(new Cart { Cart_Id = ShoppingCartId, Product_Id = product.Product_Id, Count = 1 });
            }
            else
            {
                cartItem.Count++;
            }
            storeDB.SaveChanges();
        }

        // id is the cart line's Record_Id
        public void RemoveFromCart(int id)
        {
            var cartItem = Lines.SingleOrDefault(c => c.Record_Id == id);
            if (cartItem != null)
            {
                // Decrements before comparing: a Count of 1 becomes 0 and the row is deleted,
                // while 2 becomes 1 and the row stays.
                if (--cartItem.Count == 0)
                {
                    storeDB.Carts.Remove(cartItem);
                }
                storeDB.SaveChanges();
            }
        }

        public void EmptyCart()
        {
            storeDB.Carts.RemoveRange(Lines);
            storeDB.SaveChanges();
        }

        public List<Cart> GetCartItems()
        {
            return Lines.Include(c => c.Product).ToList();
        }

        public int GetCount()
        {
            // The cast to int? makes Sum over no rows give null instead of failing, so an empty
            // cart counts 0.
            return Lines.Sum(c => (int?)c.Count) ?? 0;
        }

        public int GetTotal()
        {
            // For example, 2 laptops at 300 and 1 mobile at 40 give 2*300 + 1*40 = 640.
            return Lines.Sum(c => (int?)c.Count * c.Product.Product_Price) ?? 0;
        }
    }
}

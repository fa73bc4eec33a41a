/*
 * Plain entity classes that the shop's context maps to the Users, Admins, Products, ReViews and
 * Carts tables, with [Key] marking each primary key. An admin is keyed by email, so two admins
 * cannot share one. A Cart row is one line of one cart: Cart_Id groups the rows of a cart, and
 * Count holds the quantity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NewViews.Models
{
    public class User
    {
        [Key]
        public int User_Id { get; set; }
        public string First_Name { get; set; }
        public string Last_Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
    }

    public class Admin
    {
        [Key]
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class Product
    {
        [Key]
        public int Product_Id { get; set; }
        public string Product_Name { get; set; }
        public string Product_Company { get; set; }
        public int Product_Price { get; set; }
        public int Product_Quantity { get; set; }
        public string Product_Color { get; set; }
        public string Product_Image { get; set; }
    }

    public class ReView
    {
        [Key]
        public int ReView_Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
    }

    public class Cart
    {
        [Key]
        public int Record_Id { get; set; }
        public string Cart_Id { get; set; }
        public int Product_Id { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Product_Id doubles as the foreign key that fills this navigation;
        /// ShoppingCart.GetCartItems loads it with Include.
        /// </summary>
        [ForeignKey("Product_Id")]
        public virtual Product Product { get; set; }
    }
}

/*
 * Carries a cart's lines and its total to the shopping-cart view.
 */
using System.Collections.Generic;
using NewViews.Models;

namespace NewViews.ViewModels
{
    public class ShoppingCartViewModel
    {
        public List<Cart> CartItems { get; set; }
        public int CartTotal { get; set; }
    }
}

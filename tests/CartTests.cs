/*
 * Cart tests run as a signed-up shopper: adding and removing lines through the ShoppingCart
 * controller, and a 404 for an unknown product id.
 */
using System.Net;
using Xunit;

namespace NewViews.Tests
{
    public class CartTests
    {
        readonly Site site = new Site();

        [Fact]
        public void CartCountsAddsAndRemoves()
        {
            int laptop = Site.AddProduct("Laptops", "Acme", 300), mobile = Site.AddProduct("Mobile", "Phono", 40);
            site.LogIn(site.SignUp(), "pw");
            site.Get("/ShoppingCart/AddToCart/" + laptop);
            site.Get("/ShoppingCart/AddToCart/" + laptop);
            // Adding returns the cart page: the laptop twice at 300 plus the mobile once at 40
            // gives 600 + 40 = 640, and a count of 3.
            var cart = site.Page("/ShoppingCart/AddToCart/" + mobile);
            Assert.Contains("2 x 300", cart);
            Assert.Contains("1 x 40", cart);
            Assert.Contains("Total: 640", cart);
            Assert.Contains("Cart (3)", cart);
            var line = Site.Sql("SELECT \"Record_Id\" FROM \"Carts\" WHERE \"Product_Id\" = @p0", laptop);
            // Remove links carry the line's Record_Id, not the product id; one removal takes the
            // laptop line from 2 down to 1.
            Assert.Contains("/ShoppingCart/RemoveFromCart/" + line + "\"", cart);
            site.Get("/ShoppingCart/RemoveFromCart/" + line);
            Assert.Contains("1 x 300", site.Page("/ShoppingCart"));
        }

        [Fact]
        public void DetailsOfUnknownIdIsNotFound()
        {
            site.LogIn(site.SignUp(), "pw");
            Assert.Equal(HttpStatusCode.NotFound, site.Get("/ShoppingCart/Details/999999").StatusCode);
        }
    }
}

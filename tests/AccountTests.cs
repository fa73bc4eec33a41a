/*
 * End-to-end account tests that drive the running site over HTTP through Site and check the
 * database directly with SQL. Each test builds fresh GUID-based emails, so runs do not collide
 * with earlier data.
 */
using System;
using Xunit;

namespace NewViews.Tests
{
    public class AccountTests
    {
        readonly Site site = new Site();

        [Fact]
        public void CheckUserNameTellsWhetherEmailIsFree()
        {
            // A bare GUID was never registered, so the check answers "true"; an email that was
            // just signed up answers "false".
            Assert.Equal("true", site.Page("/Account/CheckUserName?Email=" + Guid.NewGuid()));
            Assert.Equal("false", site.Page("/Account/CheckUserName?Email=" + site.SignUp()));
        }

        [Fact]
        public void ShopperLogsInToOwnPage()
        {
            var email = site.SignUp();
            // Sign-up must not store the password exactly as typed.
            Assert.NotEqual("pw", Site.Sql("SELECT \"Password\" FROM \"Users\" WHERE \"Email\" = @p0", email));
            Assert.Equal("/User", site.LogIn(email, "pw"));
        }

        [Fact]
        public void WrongPasswordGoesBackToLogin()
        {
            Assert.Equal("/Account/Login", site.LogIn(site.SignUp(), "not pw"));
        }

        [Fact]
        public void AdminLogsInToAdminHome()
        {
            Assert.Equal("/Admin/AdminHome", site.LogInAsNewAdmin());
        }

        [Fact]
        public void LogoutEmptiesCartAndSignsOut()
        {
            var id = Site.AddProduct("Mobile", "Phono", 10);
            site.LogIn(site.SignUp(), "pw");
            site.Get("/ShoppingCart/AddToCart/" + id);
            site.Get("/Account/Logout");
            // count(*) comes back from PostgreSQL as a bigint, hence the long 0L.
            Assert.Equal(0L, Site.Sql("SELECT count(*) FROM \"Carts\" WHERE \"Product_Id\" = @p0", id));
            // After logout, the cart page must redirect back to login.
            Assert.Equal("/Account/Login", site.Get("/ShoppingCart").RequestMessage.RequestUri.AbsolutePath);
        }
    }
}

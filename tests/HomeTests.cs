/*
 * Anonymous tests of public pages: the home page lists added products, a category page lists only
 * products named after that category, and an unknown details id gives 404.
 */
using System;
using System.Net;
using Xunit;

namespace NewViews.Tests
{
    public class HomeTests
    {
        readonly Site site = new Site();

        [Fact]
        public void HomePageListsAddedProduct()
        {
            var company = Guid.NewGuid().ToString();
            Site.AddProduct("Mobile", company, 100);
            Assert.Contains(company, site.Page("/"));
        }

        [Fact]
        public void CategoryPageShowsOnlyItsProducts()
        {
            // Companies are fresh GUIDs, so the page checks cannot match products left by other
            // tests.
            string laptop = Guid.NewGuid().ToString(), webcam = Guid.NewGuid().ToString();
            Site.AddProduct("Laptops", laptop, 900);
            Site.AddProduct("WebCam", webcam, 50);
            var page = site.Page("/Home/Laptops");
            Assert.Contains(laptop, page);
            Assert.DoesNotContain(webcam, page);
        }

        [Fact]
        public void DetailsOfUnknownIdIsNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, site.Get("/Home/details/999999").StatusCode);
        }
    }
}

/*
 * Admin tests: a shopper is turned away from admin pages, an admin takes a product through add,
 * edit and delete, and a review sent from the contact page appears in the admin list. They use
 * Site's HTTP helpers, plus its SQL helper to find ids.
 */
using System;
using System.Net.Http;
using Xunit;

namespace NewViews.Tests
{
    public class AdminTests
    {
        readonly Site site = new Site();

        [Fact]
        public void ShopperIsSentToLogin()
        {
            site.LogIn(site.SignUp(), "pw");
            Assert.Equal("/Account/Login", site.Get("/Admin/AdminHome").RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public void AdminAddsEditsAndDeletesProduct()
        {
            var company = Guid.NewGuid().ToString();
            site.LogInAsNewAdmin();
            var form = new MultipartFormDataContent();
            // Each "name=value" string is split at '=' into one form field; none of these values
            // contains another '='.
            foreach (var field in new[] { "category=WebCam", "p_company=" + company, "p_price=25", "p_quantity=2", "p_color=white" })
            {
                form.Add(new StringContent(field.Split('=')[1]), field.Split('=')[0]);
            }
            // The upload is named after the company GUID plus .png, and the next assertion fetches
            // it back from /Images to compare its bytes.
            form.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "file", company + ".png");
            Assert.Contains(company + " WebCam: 25", Site.Text(site.Post("/Admin/AddProductDB", form)));
            Assert.Equal(new byte[] { 1, 2, 3 }, site.Get("/Images/" + company + ".png").Content.ReadAsByteArrayAsync().Result);

            var id = Site.Sql("SELECT \"Product_Id\" FROM \"Products\" WHERE \"Product_Company\" = @p0", company).ToString();
            // Posts a full product edit in which only the price varies and returns the resulting
            // page HTML.
            Func<string, string> update = price => Site.Text(site.Post("/Admin/UpdateProductDB", "Product_Id", id, "Product_Name", "WebCam",
                "Product_Company", company, "Product_Price", price, "Product_Quantity", "2", "Product_Image", company + ".png"));
            // A non-numeric price must fail model binding: the response shows the validation
            // message and renders the edit form again instead of saving.
            var invalid = update("cheap");
            Assert.Contains("is not valid for Product_Price", invalid);
            Assert.Contains("action=\"/Admin/UpdateProductDB\"", invalid);
            // A valid price is saved, and the listing shows the new price of 31.
            Assert.Contains(company + " WebCam: 31", update("31"));

            site.Post("/Admin/DeleteProduct/" + id);
            Assert.DoesNotContain(company, site.Page("/Admin/AdminHome"));
        }

        [Fact]
        public void ReviewFromContactPageIsListed()
        {
            var message = Guid.NewGuid().ToString();
            site.Post("/Home/AddReview", "Name", "Ann", "Email", "ann@example.com", "Message", message);
            site.LogInAsNewAdmin();
            Assert.Contains(message, site.Page("/Admin/ShowReviews"));
        }
    }
}

/*
 * Test helper that talks to the site on local port 8080 over HTTP and to its PostgreSQL database
 * through Npgsql. Each Site instance has its own cookie container, so a login carries over to that
 * instance's later requests. Every test class creates its own instance, which gives each test its
 * own session. All calls block on .Result.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Npgsql;

namespace NewViews.Tests
{
    public class Site
    {
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/"),
            Timeout = TimeSpan.FromMinutes(5)
        };

        public HttpResponseMessage Get(string path)
        {
            return client.GetAsync(path).Result;
        }

        public string Page(string path)
        {
            return Text(Get(path));
        }

        public HttpResponseMessage Post(string path, params string[] fields)
        {
            // Fields alternate between name and value, so ("a","1","b","2") becomes {a=1, b=2}.
            // The integer halving drops an odd trailing name, and ToDictionary throws on a
            // repeated name.
            return Post(path, new FormUrlEncodedContent(Enumerable.Range(0, fields.Length / 2)
                .ToDictionary(i => fields[2 * i], i => fields[2 * i + 1])));
        }

        public HttpResponseMessage Post(string path, HttpContent content)
        {
            return client.PostAsync(path, content).Result;
        }

        public static string Text(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        public string LogIn(string email, string password)
        {
            // HttpClient follows redirects, so the request URI of the final response is where
            // login sent the user, such as /User or /Account/Login.
            return Post("/Account/VerifyLogin", "email", email, "password", password).RequestMessage.RequestUri.AbsolutePath;
        }

        public string SignUp()
        {
            var email = Guid.NewGuid() + "@example.com";
            // Every shopper gets the password "pw", which the tests then log in with.
            Post("/Account/AddUser", "First_Name", "Sam", "Email", email, "Password", "pw");
            return email;
        }

        public string LogInAsNewAdmin()
        {
            var email = Guid.NewGuid() + "@example.com";
            // Admins are inserted straight into the table, bypassing the site; the insert relies
            // on the column order Email, Password.
            Sql("INSERT INTO \"Admins\" VALUES (@p0, 'secret')", email);
            return LogIn(email, "secret");
        }

        public static object Sql(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Database=newviews;Username=newviews;Password=newviews"))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                {
                    // Values bind by position to @p0, @p1 and so on in the SQL.
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows.
                return command.ExecuteScalar();
            }
        }

        public static int AddProduct(string category, string company, int price)
        {
            // The category is stored as Product_Name and the quantity is fixed at 1; RETURNING
            // gives back the generated id, which is cast to int.
            return (int)Sql("INSERT INTO \"Products\" (\"Product_Name\", \"Product_Company\", \"Product_Price\", \"Product_Quantity\") VALUES (@p0, @p1, @p2, 1) RETURNING \"Product_Id\"",
                category, company, price);
        }
    }
}

/*
 * Entity Framework Core context with one table set per entity; each instance reads the
 * "EShopDataEntities5" connection string from the application configuration and connects to
 * PostgreSQL through Npgsql.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace NewViews.Models
{
    public class EShopDataEntities5 : DbContext
    {
        public DbSet<User> Users { get; set; }
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<ReView> ReViews { get; set; }
        public DbSet<Cart> Carts { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["EShopDataEntities5"].ConnectionString);
        }
    }
}

/*
 * Test fixtures for the one database at SqlHelper.DefaultConnection. The helpers create users,
 * sellers and meals through the facades, with unique names, and return their IDs. The assembly
 * attribute runs tests one at a time, so tests that share that database never overlap.
 */
using System;
using DAL.Helper;
using Entity;
using ServiceLink.Facade;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceLink.Tests
{
    /// <summary>The database of db/setup.sh and the profiles the tests start from, made through the facades.</summary>
    public static class Db
    {
        public static readonly string Con = SqlHelper.DefaultConnection;

        /// <summary>
        /// Appends the first 10 of the 32 hex digits of a new GUID, so Unique("u") yields 11
        /// characters that differ between calls.
        /// </summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static User NewUser(int roleID, string password = "secret", int countryID = 1)
        {
            User user = new User { roleID = roleID, email = Unique("u") + "@test.example", password = password, firstName = "Ann", lastName = Unique("L"), countryID = countryID, isActive = true };
            new UserFacade().InsertUser(user, Con);
            // Read back by email to get the stored row, including the profileID that callers key
            // on.
            return new UserFacade().GetUserByEmail(user.email, Con);
        }

        public static int NewSeller(int countryID = 1, int categoryID = 1)
        {
            int id = NewUser(3, countryID: countryID).profileID;
            new SellerFacade().InsertSeller(new Entity.Seller { sellerID = id, businessName = Unique("Kitchen"), categoryID = categoryID, deliveryTime = 30 }, Con);
            return id;
        }

        public static int NewMeal(int sellerID, decimal price = 10m, int categoryID = 1)
        {
            return new MealFacade().InsertMeal(new Entity.Meal { sellerID = sellerID, title = Unique("Meal"), price = price, categoryID = categoryID, deliveryTime = 30, isActive = true }, Con).Value;
        }
    }
}

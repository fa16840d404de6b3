/*
 * Reads whole lookup tables and two filtered profile lists, each returned as JSON text through
 * Data.Read with a single table named rootNode. Most methods go through Table, which builds SELECT
 * * from the table and key names that the methods here pass as fixed text, and no method takes
 * arguments. GetAllSellers and GetAllBuyer write their own SQL instead, joining or filtering
 * profiles and leaving out password through Login.ProfileColumns. Every call queries the database
 * again, since nothing is kept between calls here.
 */
#region NameSpaces

using System.Threading.Tasks;

#endregion NameSpaces

namespace Repository
{
    /// <summary>The lookup lists, each as table "rootNode" ordered by id.</summary>
    public static class Lookup
    {
        /// <summary>Every row of the lookup table, ordered by its key.</summary>
        private static Task<string> Table(string table, string key)
        {
            // The table and key names are joined into the SQL text, so only the fixed names from
            // this class reach it; args is null because the query has no parameters. The result
            // has the shape {"rootNode": [rows]}.
            return Data.Read("SELECT * FROM " + table + " ORDER BY " + key, null, "rootNode");
        }

        public static async Task<string> GetAddressTypes()
        {
            return await Table("address_types", "addressTypeID");
        }

        public static async Task<string> GetCities()
        {
            return await Table("cities", "cityID");
        }

        public static async Task<string> GetCountries()
        {
            return await Table("countries", "countryID");
        }

        public static async Task<string> GetGenders()
        {
            return await Table("genders", "genderID");
        }

        public static async Task<string> GetMaritalStatus()
        {
            return await Table("marital_statuses", "maritalStatusID");
        }

        public static async Task<string> GetProfileTitles()
        {
            return await Table("titles", "titleID");
        }

        public static async Task<string> GetRegistrationStatus()
        {
            return await Table("registration_statuses", "registrationStatusID");
        }

        public static async Task<string> GetUserRoles()
        {
            return await Table("user_roles", "roleID");
        }

        public static async Task<string> GetUserFilter()
        {
            return await Table("user_filters", "userFilterID");
        }

        public static async Task<string> GetAllCategories()
        {
            return await Table("categories", "categoryID");
        }

        public static async Task<string> GetAllSubCategories()
        {
            return await Table("sub_categories", "subCategoryID");
        }

        /// <summary>Sellers that are not deleted, with their profile columns.</summary>
        public static async Task<string> GetAllSellers()
        {
            // Joins each seller to the profile whose profileID equals sellerID, so a seller
            // without such a profile is left out, as is one whose profile is deleted; the profile
            // columns follow s.* and omit password and dateCreated.
            return await Data.Read("SELECT s.*, " + Login.ProfileColumns + " FROM sellers s JOIN profiles p ON p.profileID = s.sellerID WHERE NOT p.isDeleted ORDER BY s.sellerID", null, "rootNode");
        }

        public static async Task<string> GetAllMealTypes()
        {
            return await Table("meal_types", "mealTypeID");
        }

        public static async Task<string> GetAllRatings()
        {
            return await Table("ratings", "ratingID");
        }

        public static async Task<string> GetAllOrderStatus()
        {
            return await Table("order_statuses", "statusID");
        }

        /// <summary>Buyers (roleID 4) that are not deleted.</summary>
        public static async Task<string> GetAllBuyer()
        {
            // Role 4 is taken as buyer here; unlike the seller list this adds p.dateCreated, and
            // it keeps inactive profiles, filtering only on isDeleted.
            return await Data.Read("SELECT " + Login.ProfileColumns + ", p.dateCreated FROM profiles p WHERE p.roleID = 4 AND NOT p.isDeleted ORDER BY p.profileID", null, "rootNode");
        }

        public static async Task<string> GetAllContactUsStatus()
        {
            return await Table("contact_us_statuses", "contactUsStatusID");
        }

        public static async Task<string> GetAllContactUsType()
        {
            return await Table("contact_us_types", "contactUsTypeID");
        }

        public static async Task<string> GetAllCurrencies()
        {
            return await Table("currencies", "currencyID");
        }

        public static async Task<string> GetAllDistanceUnit()
        {
            return await Table("distance_units", "distanceUnitID");
        }

        public static async Task<string> GetAllNoitificationGroups()
        {
            return await Table("notification_groups", "notificationGroupID");
        }

        public static async Task<string> GetAllNotificationType()
        {
            return await Table("notification_types", "notificationTypeID");
        }
    }
}

#region NameSpaces

using System.Threading.Tasks;

#endregion NameSpaces

namespace Repository
{
    /// <summary>The lookup lists, each as table "rootNode" ordered by id.</summary>
    public static class Lookup
    {
        /// <summary>Paging of the lists: PageIndex from 1 (0 is taken as 1), PageSize 0 for all rows.</summary>
        internal const string Page = " LIMIT NULLIF(@PageSize, 0) OFFSET GREATEST(@PageIndex - 1, 0) * @PageSize";

        public static async Task<string> GetAddressTypes()
        {
            return await Data.Read("SELECT * FROM address_types ORDER BY addressTypeID", null, "rootNode");
        }

        public static async Task<string> GetCities()
        {
            return await Data.Read("SELECT * FROM cities ORDER BY cityID", null, "rootNode");
        }

        public static async Task<string> GetCountries()
        {
            return await Data.Read("SELECT * FROM countries ORDER BY countryID", null, "rootNode");
        }

        public static async Task<string> GetGenders()
        {
            return await Data.Read("SELECT * FROM genders ORDER BY genderID", null, "rootNode");
        }

        public static async Task<string> GetMaritalStatus()
        {
            return await Data.Read("SELECT * FROM marital_statuses ORDER BY maritalStatusID", null, "rootNode");
        }

        public static async Task<string> GetProfileTitles()
        {
            return await Data.Read("SELECT * FROM titles ORDER BY titleID", null, "rootNode");
        }

        public static async Task<string> GetRegistrationStatus()
        {
            return await Data.Read("SELECT * FROM registration_statuses ORDER BY registrationStatusID", null, "rootNode");
        }

        public static async Task<string> GetUserRoles()
        {
            return await Data.Read("SELECT * FROM user_roles ORDER BY roleID", null, "rootNode");
        }

        public static async Task<string> GetUserFilter()
        {
            return await Data.Read("SELECT * FROM user_filters ORDER BY userFilterID", null, "rootNode");
        }

        public static async Task<string> GetAllCategories()
        {
            return await Data.Read("SELECT * FROM categories ORDER BY categoryID", null, "rootNode");
        }

        public static async Task<string> GetAllSubCategories()
        {
            return await Data.Read("SELECT * FROM sub_categories ORDER BY subCategoryID", null, "rootNode");
        }

        /// <summary>Sellers that are not deleted, with their profile columns.</summary>
        public static async Task<string> GetAllSellers()
        {
            return await Data.Read("SELECT s.*, " + Login.ProfileColumns + " FROM sellers s JOIN profiles p ON p.profileID = s.sellerID WHERE NOT p.isDeleted ORDER BY s.sellerID", null, "rootNode");
        }

        public static async Task<string> GetAllMealTypes()
        {
            return await Data.Read("SELECT * FROM meal_types ORDER BY mealTypeID", null, "rootNode");
        }

        public static async Task<string> GetAllRatings()
        {
            return await Data.Read("SELECT * FROM ratings ORDER BY ratingID", null, "rootNode");
        }

        public static async Task<string> GetAllOrderStatus()
        {
            return await Data.Read("SELECT * FROM order_statuses ORDER BY statusID", null, "rootNode");
        }

        /// <summary>Buyers (roleID 4) that are not deleted.</summary>
        public static async Task<string> GetAllBuyer()
        {
            return await Data.Read("SELECT " + Login.ProfileColumns + ", p.dateCreated FROM profiles p WHERE p.roleID = 4 AND NOT p.isDeleted ORDER BY p.profileID", null, "rootNode");
        }

        public static async Task<string> GetAllContactUsStatus()
        {
            return await Data.Read("SELECT * FROM contact_us_statuses ORDER BY contactUsStatusID", null, "rootNode");
        }

        public static async Task<string> GetAllContactUsType()
        {
            return await Data.Read("SELECT * FROM contact_us_types ORDER BY contactUsTypeID", null, "rootNode");
        }

        public static async Task<string> GetAllCurrencies()
        {
            return await Data.Read("SELECT * FROM currencies ORDER BY currencyID", null, "rootNode");
        }

        public static async Task<string> GetAllDistanceUnit()
        {
            return await Data.Read("SELECT * FROM distance_units ORDER BY distanceUnitID", null, "rootNode");
        }

        public static async Task<string> GetAllNoitificationGroups()
        {
            return await Data.Read("SELECT * FROM notification_groups ORDER BY notificationGroupID", null, "rootNode");
        }

        public static async Task<string> GetAllNotificationType()
        {
            return await Data.Read("SELECT * FROM notification_types ORDER BY notificationTypeID", null, "rootNode");
        }
    }
}

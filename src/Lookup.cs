/*
 * Loads lookup lists, such as address types, cities, countries, genders, roles, categories,
 * sellers, currencies and notification types, each from its matching Repository.Lookup call. Every
 * method takes the same path: it awaits the repository's JSON text, parses it with JObject.Parse,
 * and if the parsed object has at least one property, passes the text of its "rootNode" token to
 * JsonHelper.ToClass to build the typed list. A response of "{}" gives back an empty list rather
 * than null, so callers can loop over the result directly. The class keeps no fields, so calls
 * share no state and may run in any order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Entity;
using Repository;
using System.Threading.Tasks;

namespace ServiceLink
{
    /// <summary>
    /// Every member is static and there is no instance state, so callers use the type itself, as in
    /// Lookup.GetCities().
    /// </summary>
    public class Lookup
    {
        /// <summary>
        /// Method to get all address types
        /// </summary>
        /// <returns></returns>
        public static async Task<List<AddressType>> GetAddressTypes()
        {
            // Creating the list first means that when the response has no properties, the caller
            // gets an empty List<AddressType> rather than null.
            List<AddressType> ListItems = new List<AddressType>();
            // JObject.Parse accepts only a JSON object. A top-level array or malformed text throws
            // a JsonReaderException, which leaves this method uncaught.
            JObject result = JObject.Parse(await Repository.Lookup.GetAddressTypes());
            // Count is the number of top-level properties, not rows. For example,
            // {"rootNode":[{..},{..},{..}]} has Count 1 and yields three AddressType items, while
            // {} has Count 0 and skips deserialization.
            if (result.Count > 0)
            {
                // SelectToken finds the "rootNode" property by name, and ToString turns that array
                // back into JSON text for JsonHelper to convert. Any non-empty response must
                // therefore carry "rootNode", because this line reads it without checking that it
                // exists.
                ListItems = JsonHelper.ToClass<List<AddressType>>(result.SelectToken("rootNode").ToString());
            }
            // The result is either the empty list from the start of the method or the list
            // deserialized from "rootNode".
            return ListItems;
        }


        /// <summary>
        /// Method to get all cities
        /// </summary>
        /// <returns></returns>
        public static async Task<List<City>> GetCities()
        {
            List<City> ListItems = new List<City>();
            // GetCities uses the same parse-and-unwrap steps as GetAddressTypes; only the
            // repository call and the City element type differ.
            JObject result = JObject.Parse(await Repository.Lookup.GetCities());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<City>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }

        /// <summary>
        /// Method to get all countries
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Country>> GetCountries()
        {
            List<Country> ListItems = new List<Country>();
            // Countries come from the same "rootNode" wrapper, and an empty object again gives an
            // empty list.
            JObject result = JObject.Parse(await Repository.Lookup.GetCountries());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Country>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all genders
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Gender>> GetGenders()
        {
            List<Gender> ListItems = new List<Gender>();
            // Gender rows are read the same way; a response that has properties but no "rootNode"
            // cannot be handled here.
            JObject result = JObject.Parse(await Repository.Lookup.GetGenders());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Gender>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all marital status
        /// </summary>
        /// <returns></returns>
        public static async Task<List<MaritalStatus>> GetMaritalStatus()
        {
            List<MaritalStatus> ListItems = new List<MaritalStatus>();
            // Despite the singular method name, the whole MaritalStatus array under "rootNode" is
            // returned, not one value.
            JObject result = JObject.Parse(await Repository.Lookup.GetMaritalStatus());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<MaritalStatus>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all Titles
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Title>> GetProfileTitles()
        {
            List<Title> ListItems = new List<Title>();
            // GetProfileTitles fills Title entities from Repository.Lookup.GetProfileTitles using
            // the same wrapper.
            JObject result = JObject.Parse(await Repository.Lookup.GetProfileTitles());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Title>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all Registration status
        /// </summary>
        /// <returns></returns>
        public static async Task<List<RegisterationStatus>> GetRegistrationStatus()
        {
            List<RegisterationStatus> ListItems = new List<RegisterationStatus>();
            // The method name spells Registration while the element type is RegisterationStatus;
            // both are used as declared.
            JObject result = JObject.Parse(await Repository.Lookup.GetRegistrationStatus());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<RegisterationStatus>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all user roles
        /// </summary>
        /// <returns></returns>
        public static async Task<List<UserRole>> GetUserRoles()
        {
            List<UserRole> ListItems = new List<UserRole>();
            JObject result = JObject.Parse(await Repository.Lookup.GetUserRoles());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<UserRole>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all user filters
        /// </summary>
        /// <returns></returns>
        public static async Task<List<UserFilters>> GetUserFilters()
        {
            List<UserFilters> ListItems = new List<UserFilters>();
            // The repository method here is GetUserFilter, singular, but its payload is still an
            // array under "rootNode" that becomes UserFilters items.
            JObject result = JObject.Parse(await Repository.Lookup.GetUserFilter());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<UserFilters>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all categories
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Category>> GetAllCategories()
        {
            List<Category> ListItems = new List<Category>();
            // Categories follow the same steps. An empty "rootNode" array and an empty object both
            // end as an empty list.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllCategories());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Category>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all sub categories
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Entity.SubCategory>> GetAllSubCategories()
        {
            List<Entity.SubCategory> ListItems = new List<Entity.SubCategory>();
            // The element type is written as Entity.SubCategory both here and in the
            // deserialization call, so both steps use the same type.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllSubCategories());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Entity.SubCategory>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all sellers
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Entity.Seller>> GetAllSellers()
        {
            List<Entity.Seller> ListItems = new List<Entity.Seller>();
            // Sellers are read as Entity.Seller items from the "rootNode" array.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllSellers());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Entity.Seller>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all meal item type
        /// </summary>
        /// <returns></returns>
        public static async Task<List<MealType>> GetAllMealTypes()
        {
            List<MealType> ListItems = new List<MealType>();
            // This lookup uses MealType, whereas Meal.GetMealByID deserializes its "MealType"
            // token into MealItemTypes, a different entity.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllMealTypes());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<MealType>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all ratings
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Rating>> GetAllRatings()
        {
            List<Rating> ListItems = new List<Rating>();
            JObject result = JObject.Parse(await Repository.Lookup.GetAllRatings());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Rating>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all order status
        /// </summary>
        /// <returns></returns>
        public static async Task<List<OrderStatus>> GetAllOrderStatus()
        {
            List<OrderStatus> ListItems = new List<OrderStatus>();
            JObject result = JObject.Parse(await Repository.Lookup.GetAllOrderStatus());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<OrderStatus>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all buyers
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Profile>> GetAllBuyers()
        {
            List<Profile> ListItems = new List<Profile>();
            // Buyers come back as Profile entities, the same type Login.GetUserByEMail returns,
            // but they are read from "rootNode" rather than a "Profile" token, and the whole list
            // is kept.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllBuyer());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Profile>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all contact us status
        /// </summary>
        /// <returns></returns>
        public static async Task<List<ContactUsStatus>> GetAllContactUsStatus()
        {
            List<ContactUsStatus> ListItems = new List<ContactUsStatus>();
            // Contact-us statuses use the same empty-object check before "rootNode" is read.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllContactUsStatus());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<ContactUsStatus>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all contact us types
        /// </summary>
        /// <returns></returns>
        public static async Task<List<ContactUsType>> GetAllContactUsType()
        {
            List<ContactUsType> ListItems = new List<ContactUsType>();
            // Contact-us types follow the same path; only the element type differs from the status
            // list above.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllContactUsType());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<ContactUsType>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all currencies
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Currency>> GetAllCurrencies()
        {
            List<Currency> ListItems = new List<Currency>();
            // Currency rows come from the "rootNode" array in the repository's JSON object.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllCurrencies());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<Currency>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }


        /// <summary>
        /// Method to get all distance units
        /// </summary>
        /// <returns></returns>
        public static async Task<List<DistanceUnit>> GetAllDistanceUnit()
        {
            List<DistanceUnit> ListItems = new List<DistanceUnit>();
            // Distance units are built by the same parse, count check and deserialize steps.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllDistanceUnit());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<DistanceUnit>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }

        public static async Task<List<NotificationGroup>> GetAllNoitificationGroups()
        {
            // This method has no summary, but it behaves like the others and returns an empty
            // NotificationGroup list for "{}".
            List<NotificationGroup> ListItems = new List<NotificationGroup>();
            JObject result = JObject.Parse(await Repository.Lookup.GetAllNoitificationGroups());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<NotificationGroup>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }

        public static async Task<List<NotificationType>> GetAllNotificationType()
        {
            List<NotificationType> ListItems = new List<NotificationType>();
            // Notification types are read from "rootNode" in the same way; the repository method
            // name matches the one this method calls.
            JObject result = JObject.Parse(await Repository.Lookup.GetAllNotificationType());
            if (result.Count > 0)
            {
                ListItems = JsonHelper.ToClass<List<NotificationType>>(result.SelectToken("rootNode").ToString());
            }
            return ListItems;
        }
    }
}

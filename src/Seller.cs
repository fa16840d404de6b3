/*
 * Turns the JSON strings returned by the Repository.Seller calls into seller, profile, address,
 * meal, deal and history entities, and passes write calls through as raw result strings. Each read
 * parses the response with JObject.Parse and treats a response with no properties as empty.
 * Otherwise it hands the "rootNode" table to JsonHelper.ToClass. The single-record reads then take
 * the first row and attach further named tables, such as "Profile", "address", "meal" or "deal",
 * when those tables are present. Nothing is shared between calls: every method is static and
 * builds its own default result, which it returns when no data is found. Entity types are written
 * as Entity.Seller because inside this namespace the bare name would resolve to this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Entity;

namespace ServiceLink
{
    public class Seller
    {
        /// <summary>
        /// The search model is forwarded untouched, and a response object with no properties, such
        /// as {}, yields the empty list created first.
        /// </summary>
        public static async Task<List<Entity.Seller>> GetAllSellers(SellerSearchModel objSearch)
        {
            List<Entity.Seller> ListSeller = new List<Entity.Seller>();

            string strResult = await Repository.Seller.GetAllSellers(objSearch);

            // JObject.Parse throws if the text is not a JSON object (a bare array, for example),
            // so the repository has to return an object that wraps its tables.
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListSeller;
        }

        /// <summary>
        /// Builds one seller from up to three tables. The first "rootNode" row becomes the result,
        /// and the first "Profile" row and first "address" row are stored in its profile and
        /// address fields.
        /// </summary>
        public static async Task<Entity.Seller> GetSellerByID(int ProfileID)
        {
            Entity.Seller sellerProfile = new Entity.Seller();
            List<Entity.Seller> ListSeller = new List<Entity.Seller>();

            string strResult = await Repository.Seller.GetSellerByID(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            // With {} nothing is read and a blank Entity.Seller comes back. A response that has
            // "Profile" but no "rootNode" throws on the ToString of the missing token.
            if (joResponse.Count > 0)
            {
                ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
                // Only the first row is used; an empty "rootNode" keeps the blank seller.
                if (ListSeller.Count() > 0)
                    sellerProfile = ListSeller[0];

                // SelectToken returns null for an absent table, so this check lets sellers without
                // a profile table load; an empty table leaves profile as it was.
                if (joResponse.SelectToken("Profile") != null)
                {
                    List<Entity.Client> ListProfile = JsonHelper.ToClass<List<Entity.Client>>(joResponse.SelectToken("Profile").ToString(), null);
                    if (ListProfile.Count() > 0)
                        sellerProfile.profile = ListProfile[0];
                }

                // Follows the same rule as the profile table: only the first address row is kept,
                // and an absent or empty table leaves address as the row set it.
                if (joResponse.SelectToken("address") != null)
                {
                    List<Entity.UserAddress> ListAddress = JsonHelper.ToClass<List<Entity.UserAddress>>(joResponse.SelectToken("address").ToString(), null);
                    if (ListAddress.Count() > 0)
                        sellerProfile.address = ListAddress[0];
                }
            }
            return sellerProfile;
        }

        /// <summary>
        /// Reads the same repository call as GetSellerByID but maps the "Profile" table
        /// differently: its first row is deserialized as an Entity.Seller and replaces the whole
        /// result. When both tables have rows, the "rootNode" row is dropped. Example: rootNode
        /// [A], Profile [B], address [C] returns B with its address set to C.
        /// </summary>
        public static async Task<Entity.Seller> GetSellerByIDForReg(int ProfileID)
        {
            Entity.Seller sellerProfile = new Entity.Seller();
            List<Entity.Seller> ListSeller = new List<Entity.Seller>();

            string strResult = await Repository.Seller.GetSellerByID(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListSeller.Count() > 0)
                    sellerProfile = ListSeller[0];

                if (joResponse.SelectToken("Profile") != null)
                {
                    ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("Profile").ToString(), null);
                    // This overwrites the seller taken from rootNode, so any field present only on
                    // that earlier row is lost.
                    if (ListSeller.Count() > 0)
                        sellerProfile = ListSeller[0];
                }

                // The address goes onto whichever object won above, the rootNode row or the
                // Profile row.
                if (joResponse.SelectToken("address") != null)
                {
                    List<Entity.UserAddress> ListAddress = JsonHelper.ToClass<List<Entity.UserAddress>>(joResponse.SelectToken("address").ToString(), null);
                    if (ListAddress.Count() > 0)
                        sellerProfile.address = ListAddress[0];
                }
            }
            return sellerProfile;
        }

        /// <summary>
        /// Returns the repository's raw string; no JSON parsing is done on write results, so
        /// callers interpret it themselves.
        /// </summary>
        public static async Task<string> AddEditSeller(Entity.Seller seller, string AdminName)
        {
            return await Repository.Seller.AddEditSeller(seller, AdminName);
        }

        /// <summary>
        /// isActive and adminID go through with sellerID unchanged, and the result string is
        /// returned without parsing.
        /// </summary>
        public static async Task<string> MarkSellerActive(int sellerID, bool isActive, int adminID)
        {
            return await Repository.Seller.MarkSellerActive(sellerID, isActive, adminID);
        }

        /// <summary>
        /// All four IDs are forwarded in the order received; nothing here ties profileID to
        /// sellerID.
        /// </summary>
        public static async Task<string> ChangeRegistrationStatus(int profileID, int adminProfileID, int statusID, int sellerID)
        {
            return await Repository.Seller.ChangeRegistrationStatus(profileID, adminProfileID, statusID, sellerID);
        }

        public static async Task<List<ProfileAddress>> GetSellerAddressHistory(int ProfileID)
        {
            List<ProfileAddress> ListAddress = new List<ProfileAddress>();

            string strResult = await Repository.Seller.GetSellerAddressHistory(ProfileID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListAddress = JsonHelper.ToClass<List<ProfileAddress>>(joResponse.SelectToken("rootNode").ToString(), null);
                // Each row's dateCreatedTicks is filled from dateCreated with Convert.ToDateTime,
                // which parses text with the current culture. A null date becomes
                // DateTime.MinValue and so 0 ticks, while unparseable text throws FormatException
                // and fails the whole call.
                ListAddress.ForEach(r => r.dateCreatedTicks = Convert.ToDateTime(r.dateCreated).Ticks);
            }
            return ListAddress;
        }

        /// <summary>
        /// Unlike the address history, these rows get no tick conversion and come back exactly as
        /// deserialized.
        /// </summary>
        public static async Task<List<RegistrationHistory>> GetSellerRegistrationHistory(int ProfileID)
        {
            List<RegistrationHistory> ListHistory = new List<RegistrationHistory>();

            string strResult = await Repository.Seller.GetSellerRegistrationHistory(ProfileID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListHistory = JsonHelper.ToClass<List<RegistrationHistory>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListHistory;
        }

        /// <summary>
        /// Document rows come from "rootNode" only, and an empty response object yields an empty
        /// list.
        /// </summary>
        public static async Task<List<Documents>> GetSellerDocuments(int ProfileID)
        {
            List<Documents> ListDocuments = new List<Documents>();

            string strResult = await Repository.Seller.GetSellerDocuments(ProfileID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListDocuments = JsonHelper.ToClass<List<Documents>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListDocuments;
        }

        /// <summary>
        /// The delete is forwarded together with adminID, and the result string is returned as the
        /// repository gives it.
        /// </summary>
        public static async Task<string> DeleteSeller(int profileID, int adminID)
        {
            return await Repository.Seller.DeleteSeller(profileID, adminID);
        }

        // Web Requests

        public static async Task<Entity.Profile> GetSellerPersonalInfo(int ProfileID)
        {
            // The result is an Entity.Profile, not a seller. It is the first "rootNode" row from
            // GetPersonalInfo plus the first "address" row, and each is kept only if its table has
            // rows.
            Entity.Profile sellerProfile = new Entity.Profile();
            List<Profile> ListProfile = new List<Profile>();
            List<UserAddress> ListAddress = new List<UserAddress>();

            string strResult = await Repository.Seller.GetPersonalInfo(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListProfile = JsonHelper.ToClass<List<Profile>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListProfile.Count() > 0)
                    sellerProfile = ListProfile[0];

                if (joResponse.SelectToken("address") != null)
                {
                    ListAddress = JsonHelper.ToClass<List<UserAddress>>(joResponse.SelectToken("address").ToString(), null);
                    if (ListAddress.Count() > 0)
                        sellerProfile.address = ListAddress[0];
                }
            }
            return sellerProfile;
        }

        /// <summary>
        /// Returns only the first "rootNode" row of the work-info response; any other tables in the
        /// response are ignored.
        /// </summary>
        public static async Task<Entity.Seller> GetSellerWorkInfo(int ProfileID)
        {
            Entity.Seller sellerProfile = new Entity.Seller();
            List<Entity.Seller> ListSeller = new List<Entity.Seller>();

            string strResult = await Repository.Seller.GetSellerWorkInfo(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListSeller.Count() > 0)
                    sellerProfile = ListSeller[0];
            }
            return sellerProfile;
        }

        /// <summary>
        /// Performs the same single-row read as GetSellerWorkInfo, but over GetSellerAccountInfo. A
        /// blank Entity.Seller comes back when the response has no properties or no rows.
        /// </summary>
        public static async Task<Entity.Seller> GetSellerAccInfo(int ProfileID)
        {
            Entity.Seller sellerProfile = new Entity.Seller();
            List<Entity.Seller> ListSeller = new List<Entity.Seller>();

            string strResult = await Repository.Seller.GetSellerAccountInfo(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListSeller = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListSeller.Count() > 0)
                    sellerProfile = ListSeller[0];
            }
            return sellerProfile;
        }

        //seller meals details
        public static async Task<Entity.SellerMeals> GetSellerDetails(int ProfileID)
        {
            // Assembles a SellerMeals from four tables: the first "rootNode" row, then the whole
            // "meal", "mealType" and "deal" lists. Each list is assigned only when its table
            // exists and has rows, so an empty table leaves meals, mealItemType or deals as the
            // row or the blank SellerMeals set them.
            Entity.SellerMeals sellerProfile = new Entity.SellerMeals();
            List<SellerMeals> ListProfile = new List<SellerMeals>();
            List<Entity.Meal> ListMeals = new List<Entity.Meal>();
            List<Deal> ListDeals = new List<Deal>();
            List<MealItemTypes> ListTypes = new List<MealItemTypes>();

            string strResult = await Repository.Seller.GetSellerDetails(ProfileID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListProfile = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListProfile.Count() > 0)
                    sellerProfile = ListProfile[0];

                // Unlike the profile and address tables in the other reads, every meal row is kept
                // here, not just the first.
                if (joResponse.SelectToken("meal") != null)
                {
                    ListMeals = JsonHelper.ToClass<List<Entity.Meal>>(joResponse.SelectToken("meal").ToString(), null);
                    if (ListMeals.Count() > 0)
                        sellerProfile.meals = ListMeals;
                }

                if (joResponse.SelectToken("mealType") != null)
                {
                    ListTypes = JsonHelper.ToClass<List<MealItemTypes>>(joResponse.SelectToken("mealType").ToString(), null);
                    if (ListTypes.Count() > 0)
                    {
                        sellerProfile.mealItemType = ListTypes;
                    }
                }

                if (joResponse.SelectToken("deal") != null)
                {
                    ListDeals = JsonHelper.ToClass<List<Deal>>(joResponse.SelectToken("deal").ToString(), null);
                    if (ListDeals.Count() > 0)
                    {
                        sellerProfile.deals = ListDeals;
                    }
                }
            }
            return sellerProfile;
        }

        /// <summary>
        /// Returns the dashboard meal rows in the order the repository sends them; no sorting or
        /// filtering is done here.
        /// </summary>
        public static async Task<List<Entity.Meal>> GetSellerDashboardMeals(int ProfileID)
        {
            List<Entity.Meal> ListMeals = new List<Entity.Meal>();
            string strResult = await Repository.Seller.GetSellerDashboardMeals(ProfileID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListMeals = JsonHelper.ToClass<List<Entity.Meal>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListMeals;
        }

        /// <summary>
        /// Holds Entity.Deal rows read from the "rootNode" table of GetSellerDashboardDeals; it is
        /// the deal counterpart of GetSellerDashboardMeals.
        /// </summary>
        public static async Task<List<Entity.Deal>> GetSellerDashboardDeals(int ProfileID)
        {
            List<Entity.Deal> ListMeals = new List<Entity.Deal>();
            string strResult = await Repository.Seller.GetSellerDashboardDeals(ProfileID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListMeals = JsonHelper.ToClass<List<Entity.Deal>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListMeals;
        }

        /// <summary>
        /// The logo value is forwarded as given, and the repository's result string is returned
        /// unread.
        /// </summary>
        public static async Task<string> UpdateLogo(int profileID, string logo)
        {
            return await Repository.Seller.UpdateLogo(profileID, logo);
        }

        /// <summary>
        /// The list readers below share one shape: parse, then deserialize "rootNode"; an empty
        /// response gives an empty list, and one with other tables but no "rootNode" throws on ToString.
        /// </summary>
        public static async Task<List<SellerMeals>> GetFeaturedSellers(DateTime currDate, int countryID)
        {
            // currDate is passed to the repository unchanged along with countryID; this method
            // does no date filtering itself.
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.GetFeaturedSellers(currDate, countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;
        }

        /// <summary>
        /// Takes only a country ID, unlike GetFeaturedSellers, which also passes a date.
        /// </summary>
        public static async Task<List<SellerMeals>> GetPopularSellers(int countryID)
        {
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.GetPopularSellers(countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;
        }

        public static async Task<List<SellerMeals>> GetLatestSellers(int countryID)
        {
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.GetLatestSellers(countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;
        }

        /// <summary>
        /// The address text goes to the repository as given, with no trimming or empty check here.
        /// </summary>
        public static async Task<List<SellerMeals>> SellerSearchByAddress(string address,int countryID)
        {
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.SellerSearchByAddress(address,countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;

        }

        public static async Task<List<SellerMeals>> SellerSearchByCategory(int categoryID,int countryID)
        {
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.SellerSearchByCategory(categoryID,countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;
            
        }

        /// <summary>
        /// All five filters are forwarded in declaration order, and none is checked here, so any
        /// handling of blank or zero filters rests with the repository.
        /// </summary>
        public static async Task<List<SellerMeals>> BuyerDashboardSearch(int categoryID, string seller, string address,string mealTitle,int countryID)
        {
            List<SellerMeals> ListProfiles = new List<SellerMeals>();
            string strResult = await Repository.Seller.BuyerDashboardSearch(categoryID,seller,address,mealTitle,countryID);

            JObject joResponse = JObject.Parse(strResult);

            if (joResponse.Count > 0)
            {
                ListProfiles = JsonHelper.ToClass<List<SellerMeals>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListProfiles;

        }
    }
}

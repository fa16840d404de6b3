#region NameSpaces

using System;
using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Sellers: their administration, their own pages and the searches that find them.</summary>
    public static class Seller
    {
        private const string Row = "SELECT s.*, " + Login.ProfileColumns + " FROM sellers s JOIN profiles p ON p.profileID = s.sellerID WHERE ";

        private const string ById = Row + "s.sellerID = @ProfileID";

        private const string Find = Row + "p.isActive AND NOT p.isDeleted AND p.countryID = @countryID ";

        private const string Newest = " ORDER BY s.dateCreated DESC, s.sellerID DESC";

        private const string InCategory = " AND (@categoryID = 0 OR s.categoryID = @categoryID OR EXISTS (SELECT 1 FROM meals m WHERE m.sellerID = s.sellerID AND m.categoryID = @categoryID))";

        private const string AtAddress = @" AND (COALESCE(@address::text, '') = '' OR EXISTS (SELECT 1 FROM user_addresses a WHERE a.profileID = s.sellerID
AND concat_ws(' ', a.address, a.street, a.area, a.postalCode) ILIKE concat('%', @address::text, '%')))";

        /// <summary>Writes a row of the seller's activity log when id names a seller; returns id.</summary>
        private static async Task<string> Log(string id, int actionBy, string actionByName, string description, int statusID = 0)
        {
            if (id != "0")
            {
                await Data.Write(@"INSERT INTO log_timeline (profileID, actionBy, actionByName, description) SELECT @profileID, NULLIF(@actionBy, 0),
COALESCE(@actionByName::text, (SELECT concat_ws(' ', firstName, lastName) FROM profiles WHERE profileID = @actionBy)),
concat(@description::text, (SELECT ' to ' || statusName FROM registration_statuses WHERE registrationStatusID = @statusID))",
                    new { profileID = int.Parse(id), actionBy, actionByName, description, statusID });
            }
            return id;
        }

        /// <summary>The sellers not deleted that the search text, registration status and country select, a page of them, newest first.</summary>
        public static async Task<string> GetAllSellers(SellerSearchModel objSearch)
        {
            return await Data.Read(Row + @"NOT p.isDeleted AND @registrationStatusID IN (0, s.registrationStatusID) AND @countryID IN (0, p.countryID)
AND concat_ws(' ', s.businessName, p.firstName, p.lastName, p.email) ILIKE concat('%', @searchText::text, '%')" + Newest + SqlHelper.Page, objSearch, "rootNode");
        }

        /// <summary>"rootNode" and "Profile" the seller row, "address" its addresses (default first).</summary>
        public static async Task<string> GetSellerByID(int ProfileID)
        {
            return await Data.Read($"{ById}; {ById}; {Order.Addresses}", new { ProfileID }, "rootNode", "Profile", "address");
        }

        /// <summary>The id of the address that a seller's address form shows: the default one, else the newest.</summary>
        private const string CurrentAddress = "SELECT addressID FROM user_addresses WHERE profileID = @profileID ORDER BY isDefault DESC, addressID DESC LIMIT 1";

        /// <summary>
        /// Adds the seller (sellerID 0: a profile with role Seller and its sellers row) or updates it; a given address is
        /// added, or replaces the current one when it differs, which is then kept in the address history. Logs the action under AdminName.
        /// </summary>
        public static async Task<string> AddEditSeller(Entity.Seller seller, string AdminName)
        {
            string id = await Data.Write(seller.sellerID == 0
                ? @"WITH p AS (INSERT INTO profiles (roleID, titleID, firstName, lastName, email, password, genderID, maritalStatusID, dateOfBirth, phone, profilePic,
countryID, cityID, isActive) VALUES (3, @titleID, @firstName, @lastName, @email, @password, @genderID, @maritalStatusID, @dateOfBirth, @phone, @profilePic,
@countryID, @cityID, @isActive) RETURNING profileID)
INSERT INTO sellers (sellerID, businessName, businessDescription, logo, categoryID, deliveryTime, minimumOrder, deliveryCharges, workingDays, openingTime,
closingTime, bankName, accountTitle, accountNumber, registrationStatusID, isFeatured, featuredFrom, featuredTo)
VALUES ((SELECT profileID FROM p), @businessName, @businessDescription, @logo, @categoryID, @deliveryTime, @minimumOrder, @deliveryCharges, @workingDays,
@openingTime, @closingTime, @bankName, @accountTitle, @accountNumber, COALESCE(NULLIF(@registrationStatusID, 0), 1), @isFeatured, @featuredFrom, @featuredTo)
RETURNING sellerID"
                : @"WITH p AS (UPDATE profiles SET titleID = @titleID, firstName = @firstName, lastName = @lastName, email = @email, password = COALESCE(@password, password),
genderID = @genderID, maritalStatusID = @maritalStatusID, dateOfBirth = @dateOfBirth, phone = @phone, profilePic = COALESCE(@profilePic, profilePic),
countryID = @countryID, cityID = @cityID WHERE profileID = @sellerID RETURNING profileID)
UPDATE sellers s SET businessName = @businessName, businessDescription = @businessDescription, logo = COALESCE(@logo, logo), categoryID = @categoryID,
deliveryTime = @deliveryTime, minimumOrder = @minimumOrder, deliveryCharges = @deliveryCharges, workingDays = @workingDays, openingTime = @openingTime,
closingTime = @closingTime, bankName = @bankName, accountTitle = @accountTitle, accountNumber = @accountNumber, isFeatured = @isFeatured,
featuredFrom = @featuredFrom, featuredTo = @featuredTo FROM p WHERE s.sellerID = p.profileID RETURNING s.sellerID", seller);
            if (id != "0" && seller.address != null)
            {
                seller.address.profileID = int.Parse(id);
                if (seller.sellerID == 0 || await Data.Write($@"SELECT addressID FROM user_addresses WHERE addressID = ({CurrentAddress})
AND (address, street, area, cityID, countryID, postalCode) IS NOT DISTINCT FROM (@address, @street, @area, @cityID, @countryID, @postalCode)", seller.address) == "0")
                    await Data.Write((seller.sellerID == 0 ? "" : $@"WITH c AS (DELETE FROM user_addresses WHERE addressID = ({CurrentAddress}) RETURNING *)
INSERT INTO profile_addresses (profileID, address, street, area, cityID, countryID, postalCode)
SELECT profileID, address, street, area, cityID, countryID, postalCode FROM c;") + Order.AddAddress, seller.address);
            }
            return await Log(id, 0, AdminName, seller.sellerID == 0 ? "Seller added" : "Seller details updated");
        }

        /// <summary>Sets the seller's profile active or inactive and logs it under adminID.</summary>
        public static async Task<string> MarkSellerActive(int sellerID, bool isActive, int adminID)
        {
            string id = await Data.Write("UPDATE profiles SET isActive = @isActive WHERE profileID = @sellerID AND profileID IN (SELECT sellerID FROM sellers) RETURNING profileID",
                new { sellerID, isActive });
            return await Log(id, adminID, null, isActive ? "Seller marked active" : "Seller marked inactive");
        }

        /// <summary>Sets the seller's registration status (sellerID, or profileID when sellerID is 0), adds it to the registration history and logs it.</summary>
        public static async Task<string> ChangeRegistrationStatus(int profileID, int adminProfileID, int statusID, int sellerID)
        {
            string id = await Data.Write(@"WITH s AS (UPDATE sellers SET registrationStatusID = @statusID WHERE sellerID = COALESCE(NULLIF(@sellerID, 0), @profileID) RETURNING sellerID)
INSERT INTO registration_history (profileID, registrationStatusID, modifiedBy) SELECT sellerID, @statusID, @adminProfileID FROM s RETURNING profileID",
                new { profileID, adminProfileID, statusID, sellerID });
            return await Log(id, adminProfileID, null, "Registration status changed", statusID);
        }

        /// <summary>The seller's former addresses, newest first.</summary>
        public static async Task<string> GetSellerAddressHistory(int ProfileID)
        {
            return await Data.Read("SELECT * FROM profile_addresses WHERE profileID = @ProfileID ORDER BY dateCreated DESC, profileAddressID DESC", new { ProfileID }, "rootNode");
        }

        /// <summary>The seller's registration statuses with their names, newest first.</summary>
        public static async Task<string> GetSellerRegistrationHistory(int ProfileID)
        {
            return await Data.Read(@"SELECT h.*, r.statusName FROM registration_history h JOIN registration_statuses r USING (registrationStatusID)
WHERE h.profileID = @ProfileID ORDER BY h.dateCreated DESC, h.registrationHistoryID DESC", new { ProfileID }, "rootNode");
        }

        public static async Task<string> GetSellerDocuments(int ProfileID)
        {
            return await Data.Read("SELECT * FROM documents WHERE profileID = @ProfileID ORDER BY dateCreated DESC, documentID DESC", new { ProfileID }, "rootNode");
        }

        /// <summary>Marks the seller's profile deleted and inactive and logs it under adminID.</summary>
        public static async Task<string> DeleteSeller(int profileID, int adminID)
        {
            string id = await Data.Write(@"UPDATE profiles SET isDeleted = true, isActive = false WHERE profileID = @profileID AND profileID IN (SELECT sellerID FROM sellers)
RETURNING profileID", new { profileID });
            return await Log(id, adminID, null, "Seller deleted");
        }

        /// <summary>"rootNode" the seller's profile (without password), "address" its addresses (default first).</summary>
        public static async Task<string> GetPersonalInfo(int ProfileID)
        {
            return await Data.Read($"SELECT {Login.ProfileColumns}, p.dateCreated FROM profiles p WHERE p.profileID = @ProfileID; {Order.Addresses}", new { ProfileID }, "rootNode", "address");
        }

        public static async Task<string> GetSellerWorkInfo(int ProfileID)
        {
            return await Data.Read(ById, new { ProfileID }, "rootNode");
        }

        public static async Task<string> GetSellerAccountInfo(int ProfileID)
        {
            return await Data.Read(ById, new { ProfileID }, "rootNode");
        }

        /// <summary>"rootNode" the seller row, "meal" its active meals, "mealType" their meal types, "deal" its active deals.</summary>
        public static async Task<string> GetSellerDetails(int ProfileID)
        {
            return await Data.Read(ById + @";
SELECT * FROM meals WHERE sellerID = @ProfileID AND isActive ORDER BY dateCreated DESC, mealID DESC;
SELECT t.*, mt.mealTypeName FROM meal_item_types t JOIN meal_types mt USING (mealTypeID) JOIN meals m USING (mealID)
WHERE m.sellerID = @ProfileID AND m.isActive ORDER BY t.mealItemTypeID;
SELECT * FROM deals WHERE sellerID = @ProfileID AND isActive ORDER BY dateCreated DESC, dealID DESC", new { ProfileID }, "rootNode", "meal", "mealType", "deal");
        }

        public static async Task<string> GetSellerDashboardMeals(int ProfileID)
        {
            return await Data.Read("SELECT * FROM meals WHERE sellerID = @ProfileID ORDER BY dateCreated DESC, mealID DESC", new { ProfileID }, "rootNode");
        }

        public static async Task<string> GetSellerDashboardDeals(int ProfileID)
        {
            return await Data.Read("SELECT * FROM deals WHERE sellerID = @ProfileID ORDER BY dateCreated DESC, dealID DESC", new { ProfileID }, "rootNode");
        }

        public static async Task<string> UpdateLogo(int profileID, string logo)
        {
            return await Data.Write("UPDATE sellers SET logo = @logo WHERE sellerID = @profileID RETURNING sellerID", new { profileID, logo });
        }

        /// <summary>The country's featured sellers whose featured days (inclusive; a missing bound is open) hold currDate.</summary>
        public static async Task<string> GetFeaturedSellers(DateTime currDate, int countryID)
        {
            return await Data.Read(Find + @"AND s.isFeatured
AND @currDate::date BETWEEN COALESCE(s.featuredFrom::date, '-infinity') AND COALESCE(s.featuredTo::date, 'infinity')" + Newest, new { currDate, countryID }, "rootNode");
        }

        /// <summary>The country's eight sellers of best average order rating.</summary>
        public static async Task<string> GetPopularSellers(int countryID)
        {
            return await Data.Read(Find + "ORDER BY (SELECT avg(o.rating) FROM orders o WHERE o.sellerID = s.sellerID) DESC NULLS LAST, s.sellerID LIMIT 8",
                new { countryID }, "rootNode");
        }

        /// <summary>The country's eight newest sellers.</summary>
        public static async Task<string> GetLatestSellers(int countryID)
        {
            return await Data.Read(Find + Newest + " LIMIT 8", new { countryID }, "rootNode");
        }

        /// <summary>The country's sellers with an address whose address, street, area or postal code holds the text.</summary>
        public static async Task<string> SellerSearchByAddress(string address, int countryID)
        {
            return await Data.Read(Find + AtAddress + Newest, new { address, countryID }, "rootNode");
        }

        /// <summary>The country's sellers of the category, or with a meal of it.</summary>
        public static async Task<string> SellerSearchByCategory(int categoryID, int countryID)
        {
            return await Data.Read(Find + InCategory + Newest, new { categoryID, countryID }, "rootNode");
        }

        /// <summary>The country's sellers that meet every filter given (0 or empty: none): category, business name, address, an active meal's title.</summary>
        public static async Task<string> BuyerDashboardSearch(int categoryID, string seller, string address, string mealTitle, int countryID)
        {
            return await Data.Read(Find + InCategory + AtAddress + @" AND concat(s.businessName) ILIKE concat('%', @seller::text, '%')
AND (COALESCE(@mealTitle::text, '') = '' OR EXISTS (SELECT 1 FROM meals m WHERE m.sellerID = s.sellerID AND m.isActive AND m.title ILIKE concat('%', @mealTitle::text, '%')))"
                + Newest, new { categoryID, seller, address, mealTitle, countryID }, "rootNode");
        }
    }
}

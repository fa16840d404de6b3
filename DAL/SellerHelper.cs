#region NameSpaces

using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Sellers (table sellers, keyed by the seller's profileID) and the sellers on the front end.</summary>
    public class SellerHelper
    {
        private const string Filter = @" FROM sellers s JOIN profiles p ON p.profileID = s.sellerID WHERE p.isActive AND NOT p.isDeleted
            AND (@CountryID = 0 OR p.countryID = @CountryID) AND (@CategoryID = 0 OR s.categoryID = @CategoryID)
            AND (@term::text IS NULL OR s.businessName ILIKE '%' || @term || '%') AND (@time::numeric IS NULL OR s.deliveryTime <= @time)";

        private static object Args(int CountryID, string term, string DeliveryTime, int CategoryID, int PageIndex = 0, int PageSize = 0)
        {
            return new { CountryID, term, time = SqlHelper.Number(DeliveryTime), CategoryID, PageIndex, PageSize };
        }

        /// <summary>Inserts the sellers row of the profile Seller.sellerID (Seller.profileID when sellerID is 0).</summary>
        public void InsertSeller(Seller Seller, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"INSERT INTO sellers (sellerID, businessName, businessDescription, logo, categoryID,
                deliveryTime, minimumOrder, deliveryCharges, workingDays, openingTime, closingTime, bankName, accountTitle, accountNumber,
                registrationStatusID, isFeatured, featuredFrom, featuredTo) VALUES (COALESCE(NULLIF(@sellerID, 0), @profileID), @businessName,
                @businessDescription, @logo, @categoryID, @deliveryTime, @minimumOrder, @deliveryCharges, @workingDays, @openingTime,
                @closingTime, @bankName, @accountTitle, @accountNumber, COALESCE(NULLIF(@registrationStatusID, 0), 1), @isFeatured,
                @featuredFrom, @featuredTo)", Seller);
        }

        /// <summary>Updates the sellers row of Seller.sellerID; a 0 registrationStatusID keeps the status.</summary>
        public void UpdateSeller(Seller Seller, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE sellers SET businessName = @businessName, businessDescription = @businessDescription,
                logo = @logo, categoryID = @categoryID, deliveryTime = @deliveryTime, minimumOrder = @minimumOrder,
                deliveryCharges = @deliveryCharges, workingDays = @workingDays, openingTime = @openingTime, closingTime = @closingTime,
                bankName = @bankName, accountTitle = @accountTitle, accountNumber = @accountNumber,
                registrationStatusID = COALESCE(NULLIF(@registrationStatusID, 0), registrationStatusID), isFeatured = @isFeatured,
                featuredFrom = @featuredFrom, featuredTo = @featuredTo WHERE sellerID = @sellerID", Seller);
        }

        /// <summary>The seller with its profile, or null.</summary>
        public Seller GetSellerByID(int profileID, string con)
        {
            return SqlHelper.Single<Seller>(con, "SELECT p.*, s.* FROM sellers s JOIN profiles p ON p.profileID = s.sellerID WHERE s.sellerID = @profileID",
                new { profileID });
        }

        /// <summary>Up to 8 active sellers of the country whose business name matches term, best average order rating first.</summary>
        public List<Seller> GetPopularSeller(int CountryID, string term, string con)
        {
            return SqlHelper.Query<Seller>(con, "SELECT p.*, s.*" + Filter +
                " ORDER BY (SELECT avg(rating) FROM orders o WHERE o.sellerID = s.sellerID) DESC NULLS LAST, s.sellerID LIMIT 8",
                Args(CountryID, term, null, 0));
        }

        /// <summary>
        /// Active, not deleted sellers of the country, filtered by term (business name), delivery time (at most, minutes)
        /// and category, newest first; empty strings and 0 ids do not filter. PageIndex from 1, PageSize 0: all.
        /// </summary>
        public List<Seller> GetAllSellers(int CountryID, string term, string con, int PageIndex, int PageSize, string DeliveryTime, int CategoryID)
        {
            return SqlHelper.Query<Seller>(con, "SELECT p.*, s.*" + Filter + @" ORDER BY s.dateCreated DESC, s.sellerID DESC" + SqlHelper.Page, Args(CountryID, term, DeliveryTime, CategoryID, PageIndex, PageSize));
        }

        /// <summary>The number of sellers GetAllSellers finds with the same filters.</summary>
        public int GetAllSellersCount(int CountryID, string term, string DeliveryTime, int CategoryID, string con)
        {
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int" + Filter, Args(CountryID, term, DeliveryTime, CategoryID));
        }
    }
}

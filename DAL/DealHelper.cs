#region NameSpaces

using System;
using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Sellers' deals, their items and galleries, and the deal of the day.</summary>
    public class DealHelper
    {
        /// <summary>
        /// FROM and WHERE of the front-end lists of active deals or meals (table, alias t): sellers in the country,
        /// term (title, description), delivery time (at most, minutes), price range and category; empty strings and 0 ids do not filter.
        /// </summary>
        internal static string FrontEndFilter(string table)
        {
            return $@" FROM {table} t JOIN profiles p ON p.profileID = t.sellerID WHERE t.isActive
            AND (@CountryID = 0 OR p.countryID = @CountryID) AND (@CategoryID = 0 OR t.categoryID = @CategoryID)
            AND (@term::text IS NULL OR t.title ILIKE '%' || @term || '%' OR t.description ILIKE '%' || @term || '%')
            AND (@time::numeric IS NULL OR t.deliveryTime <= @time) AND (@start::numeric IS NULL OR t.price >= @start)
            AND (@end::numeric IS NULL OR t.price <= @end)";
        }

        /// <summary>The parameters of FrontEndFilter and of the paging that follows it.</summary>
        internal static object FrontEndArgs(int CountryID, string term, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID,
            int PageIndex = 0, int PageSize = 0)
        {
            return new
            {
                CountryID, term, time = SqlHelper.Number(DeliveryTime), start = SqlHelper.Number(StartPrice), end = SqlHelper.Number(EndPrice),
                CategoryID, PageIndex, PageSize
            };
        }

        /// <summary>
        /// Active deals of sellers in the country, filtered by term (title, description), delivery time (at most, minutes),
        /// price range and category, newest first; empty strings and 0 ids do not filter. PageIndex from 1, PageSize 0: all.
        /// </summary>
        public List<Deal> GetAllDeals(int CountryID, string term, string con, int PageIndex, int PageSize, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID)
        {
            return SqlHelper.Query<Deal>(con, "SELECT t.*" + FrontEndFilter("deals") + @" ORDER BY t.dateCreated DESC, t.dealID DESC" + SqlHelper.Page,
                FrontEndArgs(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID, PageIndex, PageSize));
        }

        /// <summary>The number of deals GetAllDeals finds with the same filters.</summary>
        public int GetAllDealsCount(int CountryID, string term, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID, string con)
        {
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int" + FrontEndFilter("deals"), FrontEndArgs(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID));
        }

        public List<Deal> ListDealBySellerID(int SellerID, string con)
        {
            return SqlHelper.Query<Deal>(con, "SELECT * FROM deals WHERE sellerID = @SellerID ORDER BY dateCreated DESC, dealID DESC", new { SellerID });
        }

        /// <summary>Inserts the deal and returns its new id.</summary>
        public int? InsertDeal(Deal Deal, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO deals (sellerID, categoryID, title, description, price, deliveryTime,
                image, startDate, endDate, isActive) VALUES (@sellerID, @categoryID, @title, @description, @price, @deliveryTime, @image,
                @startDate, @endDate, @isActive) RETURNING dealID", Deal);
        }

        /// <summary>Inserts the deal item and returns its new id.</summary>
        public int? InsertDealItem(DealItem DealItem, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString,
                "INSERT INTO deal_items (dealID, mealID, quantity) VALUES (@dealID, @mealID, @quantity) RETURNING dealItemID", DealItem);
        }

        /// <summary>Updates the deal with the given dealID; its seller and deal-of-the-day flag stay.</summary>
        public void UpdateDeal(Deal Deal, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE deals SET categoryID = @categoryID, title = @title, description = @description,
                price = @price, deliveryTime = @deliveryTime, image = @image, startDate = @startDate, endDate = @endDate,
                isActive = @isActive WHERE dealID = @dealID", Deal);
        }

        public bool DeleteDeal(int DealID, string connectionString)
        {
            return SqlHelper.Execute(connectionString, "DELETE FROM deals WHERE dealID = @DealID", new { DealID }) > 0;
        }

        public Deal GetDealByID(int DealID, string con)
        {
            return SqlHelper.Single<Deal>(con, "SELECT * FROM deals WHERE dealID = @DealID", new { DealID });
        }

        public List<DealItem> ListDealItemsByDealID(int DealID, string con)
        {
            return SqlHelper.Query<DealItem>(con, "SELECT * FROM deal_items WHERE dealID = @DealID ORDER BY dealItemID", new { DealID });
        }

        public List<Gallery> ListGalleryByDealID(int DealID, string con)
        {
            return SqlHelper.Query<Gallery>(con, "SELECT * FROM galleries WHERE dealID = @DealID ORDER BY galleryID", new { DealID });
        }

        /// <summary>Adds an image to the gallery of the deal Gallery.dealID.</summary>
        public void InsertGallery(Gallery Gallery, string connectionString)
        {
            SqlHelper.Execute(connectionString, "INSERT INTO galleries (dealID, image) VALUES (@dealID, @image)", Gallery);
        }

        /// <summary>The deal of the day, or null.</summary>
        public Deal GetTopDeal(string con)
        {
            return SqlHelper.Single<Deal>(con, "SELECT * FROM deals WHERE isDealOfTheDay ORDER BY dealID DESC LIMIT 1");
        }

        /// <summary>Makes the deal the deal of the day and clears the flag on every other deal.</summary>
        public void ChangeAllDealoftheDay(int DealID, string con)
        {
            SqlHelper.Execute(con, "UPDATE deals SET isDealOfTheDay = (dealID = @DealID) WHERE isDealOfTheDay OR dealID = @DealID", new { DealID });
        }

        /// <summary>The highest deal price, 0 when there are no deals.</summary>
        public double GetDealMaxPrice(string con)
        {
            return Convert.ToDouble(SqlHelper.Scalar(con, "SELECT COALESCE(max(price), 0) FROM deals"));
        }
    }
}

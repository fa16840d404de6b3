#region NameSpaces

using System;
using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Sellers' meals and their galleries, and the meals on the front end.</summary>
    public class MealHelper
    {
        /// <summary>The meals of the seller SellerID, newest first.</summary>
        public List<Meal> ListMealBySellerID(int SellerID, string con)
        {
            return SqlHelper.Query<Meal>(con, "SELECT * FROM meals WHERE sellerID = @SellerID ORDER BY dateCreated DESC, mealID DESC", new { SellerID });
        }

        /// <summary>Inserts the meal and returns its new id.</summary>
        public int? InsertMeal(Meal Meal, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO meals (sellerID, categoryID, subCategoryID, foodCategoryID, title,
                description, price, deliveryTime, image, isActive, isFeatured, isSpeciality) VALUES (@sellerID, @categoryID, @subCategoryID,
                @foodCategoryID, @title, @description, @price, @deliveryTime, @image, @isActive, @isFeatured, @isSpeciality) RETURNING mealID", Meal);
        }

        /// <summary>Updates the meal with the given mealID; its seller stays.</summary>
        public void UpdateMeal(Meal Meal, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE meals SET categoryID = @categoryID, subCategoryID = @subCategoryID,
                foodCategoryID = @foodCategoryID, title = @title, description = @description, price = @price, deliveryTime = @deliveryTime,
                image = @image, isActive = @isActive, isFeatured = @isFeatured, isSpeciality = @isSpeciality WHERE mealID = @mealID", Meal);
        }

        public bool DeleteMeal(int MealID, string con)
        {
            return SqlHelper.Execute(con, "DELETE FROM meals WHERE mealID = @MealID", new { MealID }) > 0;
        }

        public Meal GetMealByID(int MealID, string con)
        {
            return SqlHelper.Single<Meal>(con, "SELECT * FROM meals WHERE mealID = @MealID", new { MealID });
        }

        public List<Gallery> GetGalleryByMealID(int MealID, string con)
        {
            return SqlHelper.Query<Gallery>(con, "SELECT * FROM galleries WHERE mealID = @MealID ORDER BY galleryID", new { MealID });
        }

        /// <summary>Adds an image to the gallery of the meal Gallery.mealID.</summary>
        public void InsertGallery(Gallery Gallery, string connectionString)
        {
            SqlHelper.Execute(connectionString, "INSERT INTO galleries (mealID, image) VALUES (@mealID, @image)", Gallery);
        }

        public bool DeleteMealGalleryItem(int GalleryID, string con)
        {
            return SqlHelper.Execute(con, "DELETE FROM galleries WHERE galleryID = @GalleryID", new { GalleryID }) > 0;
        }

        /// <summary>Up to 8 active meals of the country matching term, the most ordered first.</summary>
        public List<Meal> GetPopularFoods(int CountryID, string term, string con)
        {
            return SqlHelper.Query<Meal>(con, "SELECT t.*" + DealHelper.FrontEndFilter("meals") +
                " ORDER BY (SELECT count(*) FROM order_items i WHERE i.mealID = t.mealID) DESC, t.mealID DESC LIMIT 8",
                DealHelper.FrontEndArgs(CountryID, term, null, null, null, 0));
        }

        /// <summary>
        /// Active meals of sellers in the country, filtered by term (title, description), delivery time (at most, minutes),
        /// price range and category, newest first; empty strings and 0 ids do not filter. PageIndex from 1, PageSize 0: all.
        /// </summary>
        public List<Meal> GetAllFoods(int CountryID, string term, string con, int PageIndex, int PageSize, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID)
        {
            return SqlHelper.Query<Meal>(con, "SELECT t.*" + DealHelper.FrontEndFilter("meals") + @" ORDER BY t.dateCreated DESC, t.mealID DESC" + SqlHelper.Page,
                DealHelper.FrontEndArgs(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID, PageIndex, PageSize));
        }

        /// <summary>The number of meals GetAllFoods finds with the same filters.</summary>
        public int GetAllFoodsCount(int CountryID, string term, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID, string con)
        {
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int" + DealHelper.FrontEndFilter("meals"), DealHelper.FrontEndArgs(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID));
        }

        /// <summary>The highest meal price, 0 when there are no meals.</summary>
        public double GetMealMaxPrice(string con)
        {
            return Convert.ToDouble(SqlHelper.Scalar(con, "SELECT COALESCE(max(price), 0) FROM meals"));
        }
    }
}

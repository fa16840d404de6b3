#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Contains all methods used for Meal
    /// </summary>
    public class MealFacade
    {
        /// <summary>
        /// All meal calls go through this helper, which is created once per facade instance.
        /// </summary>
        private MealHelper mealHelper;
        public MealFacade()
        {
            mealHelper = new MealHelper();
        }

        #region  Seller

        /// <summary>
        /// Returns list of Meals for specified id from database
        /// </summary>
        /// <param name="SellerID">ID of Seller</param>
        /// <returns></returns>
        public List<Entity.Meal> ListMealBySellerID(int SellerID, string con)
        {
            return mealHelper.ListMealBySellerID(SellerID, con);
        }

        /// <summary>
        /// Inserts Meal record in database and returns new Meal ID.
        /// </summary>
        /// <param name="Meal">Meal model</param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertMeal(Entity.Meal Meal, string connectionString)
        {
            return mealHelper.InsertMeal(Meal, connectionString);
        }

        /// <summary>
        /// Updates Meal record in database
        /// </summary>
        /// <param name="Meal"></param>
        /// <param name="connectionString"></param>
        public void UpdateMeal(Entity.Meal Meal, string connectionString)
        {
             // Returns nothing, so callers get no sign of whether a row changed.
             mealHelper.UpdateMeal(Meal, connectionString);
        }

        /// <summary>
        /// Deletes Meal from database
        /// </summary>
        /// <param name="MealID"></param>
        /// <param name="con"></param>
        public bool DeleteMeal(int MealID, string con)
        {
            // The helper's bool result is passed back without being read or interpreted here.
            return mealHelper.DeleteMeal(MealID, con);
        }

        #endregion Seller

        #region Customization

        /// <summary>
        /// Returns Meal Model for specified MealID
        /// </summary>
        /// <param name="MealID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Entity.Meal GetMealByID(int MealID, string con)
        {
            // A missing meal gives whatever the helper returns; nothing here adds a null check.
            return mealHelper.GetMealByID(MealID, con);
        }

        /// <summary>
        /// Returns list of Meal Gallery items for specified MealID
        /// </summary>
        /// <param name="MealID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Entity.Gallery> GetGalleryByMealID(int MealID, string con)
        {
            return mealHelper.GetGalleryByMealID(MealID, con);
        }

        /// <summary>
        /// Inserts new gallery item for meal/food in database
        /// </summary>
        /// <param name="Gallery">Gallery Model</param>
        /// <param name="connectionString"></param>
        public void InsertGallery(Entity.Gallery Gallery, string connectionString)
        {
             // There is no return value, so the new gallery item's ID is not available from this
             // call.
             mealHelper.InsertGallery(Gallery, connectionString);
        }

        /// <summary>
        /// Deletes Meal Gallery item for specifed ID
        /// </summary>
        /// <param name="GalleryID"></param>
        /// <param name="con"></param>
        public bool DeleteMealGalleryItem(int GalleryID, string con)
        {
            // This deletes a single gallery item by GalleryID, not every item that belongs to a
            // meal.
            return mealHelper.DeleteMealGalleryItem(GalleryID, con);
        }
        #endregion Customization

        #region Front End
        /// <summary>
        /// Returns popular meals against provided parameters
        /// </summary>
        /// <param name="CountryID"></param>
        /// <param name="term">Search Term</param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Entity.Meal> GetPopularFoods(int CountryID, string term, string con)
        {
            // Both CountryID and the search term are passed to the helper unchanged. An empty or
            // null term is not normalised here.
            return mealHelper.GetPopularFoods(CountryID, term, con);
        }

        /// <summary>
        /// Returns list of meals based on provided parameters
        /// </summary>
        /// <param name="CountryID"></param>
        /// <param name="term"></param>
        /// <param name="PageIndex">For pagination</param>
        /// <param name="PageSize">For pagination</param>
        /// <param name="DeliveryTime"></param>
        /// <param name="StartPrice"></param>
        /// <param name="EndPrice"></param>
        /// <param name="CategoryID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Entity.Meal> GetAllFoods(int CountryID, string term, int PageIndex, int PageSize, string DeliveryTime, string StartPrice, string EndPrice,int CategoryID, string con)
        {
            // The argument order changes here: con moves to third position in the helper call,
            // ahead of the paging values. Any change to the helper's signature must keep this
            // mapping.
            return mealHelper.GetAllFoods(CountryID, term, con, PageIndex, PageSize, DeliveryTime, StartPrice, EndPrice, CategoryID);
        }

        /// <summary>
        /// Returns count of meals based on provided parameters
        /// </summary>
        /// <param name="CountryID"></param>
        /// <param name="term"></param>
        /// <param name="DeliveryTime"></param>
        /// <param name="StartPrice"></param>
        /// <param name="EndPrice"></param>
        /// <param name="CategoryID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public int GetAllFoodsCount(int CountryID, string term, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID, string con)
        {
            // Takes the same filters as GetAllFoods, in the same order as the facade signature,
            // minus paging. Use it as the total for the page count.
            return mealHelper.GetAllFoodsCount(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID, con);
        }

        /// <summary>
        /// The maximum meal price is returned as a double read through the helper. Price filters
        /// elsewhere take prices as strings.
        /// </summary>
        public double GetMealMaxPrice(string con)
        {
            return mealHelper.GetMealMaxPrice(con);
        }
        #endregion Front End

    }
}

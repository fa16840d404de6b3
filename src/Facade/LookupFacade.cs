#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Contains methods for Lookups
    /// </summary>
    public class LookupFacade
    {
        /// <summary>
        /// The helper is created once per facade instance and serves every lookup method.
        /// </summary>
        private LookupHelper LookupHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public LookupFacade()
        {
            LookupHelper = new LookupHelper();
        }

        /// <summary>
        /// Returns list of all food categories
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<FoodCategory> ListFoodCategory(string con)
        {
            // Returns the whole list; there is no paging or filter.
            return LookupHelper.ListFoodCategory(con);
        }

        /// <summary>
        /// Returns Food Category Model against provided ID
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public FoodCategory GetFoodCategoryByID(int Id, string con)
        {
            return LookupHelper.GetFoodCategoryByID(Id, con);
        }

        /// <summary>
        /// Returns list of categories
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Category> ListCategories(string con)
        {
            // The result type is Category, which differs from the FoodCategory returned by
            // ListFoodCategory.
            return LookupHelper.ListCategories(con);
        }

        /// <summary>
        /// Returns list of categories for maels against specific seller   
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Category> ListCategoriesBySellerForMeal(int SellerID, string con)
        {
            // Categories are limited to one seller's meals. Compare ListCategoriesBySellerForDeal,
            // which takes the same arguments.
            return LookupHelper.ListCategoriesBySellerForMeal(SellerID, con);
        }

        /// <summary>
        /// Returns list of categories for Dealss against specific seller
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Category> ListCategoriesBySellerForDeal(int SellerID, string con)
        {
            return LookupHelper.ListCategoriesBySellerForDeal(SellerID, con);
        }

        /// <summary>
        /// Returns list of order statuses
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Statuses> OrderStatuses(string con)
        {
            // Order status lookups return Statuses entities. OrderFacade status updates take their
            // IDs.
            return LookupHelper.OrderStatuses(con);
        }

        /// <summary>
        /// Returns Order Status model against provided ID
        /// </summary>
        /// <param name="StatusID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Statuses GetOrderStatusByID(int StatusID, string con)
        {
            // A lookup by status ID goes through unchanged; an unknown ID yields whatever the
            // helper returns.
            return LookupHelper.GetOrderStatusByID(StatusID, con);
        }

    }
}

/*
 * Reads the category, food category and order status lookup tables, each method running one query
 * through SqlHelper; lists come back sorted by their id column and the ByID methods select on that
 * id.
 */
#region NameSpaces

using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Category and order status lookups.</summary>
    public class LookupHelper
    {
        public List<FoodCategory> ListFoodCategory(string con)
        {
            return SqlHelper.Query<FoodCategory>(con, "SELECT * FROM food_categories ORDER BY foodCategoryID");
        }

        public FoodCategory GetFoodCategoryByID(int Id, string con)
        {
            return SqlHelper.Single<FoodCategory>(con, "SELECT * FROM food_categories WHERE foodCategoryID = @Id", new { Id });
        }

        public List<Category> ListCategories(string con)
        {
            return SqlHelper.Query<Category>(con, "SELECT * FROM categories ORDER BY categoryID");
        }

        /// <summary>The categories of the seller's meals.</summary>
        public List<Category> ListCategoriesBySellerForMeal(int SellerID, string con)
        {
            // The subquery returns each category once, however many of the seller's meals use it;
            // a seller with no meals gives an empty list.
            return SqlHelper.Query<Category>(con, "SELECT * FROM categories WHERE categoryID IN (SELECT categoryID FROM meals WHERE sellerID = @SellerID) ORDER BY categoryID", new { SellerID });
        }

        /// <summary>The categories of the seller's deals.</summary>
        public List<Category> ListCategoriesBySellerForDeal(int SellerID, string con)
        {
            // Same as the meal version but matched on deals.categoryID, so the two lists can
            // differ for one seller.
            return SqlHelper.Query<Category>(con, "SELECT * FROM categories WHERE categoryID IN (SELECT categoryID FROM deals WHERE sellerID = @SellerID) ORDER BY categoryID", new { SellerID });
        }

        public List<Statuses> OrderStatuses(string con)
        {
            return SqlHelper.Query<Statuses>(con, "SELECT * FROM order_statuses ORDER BY statusID");
        }

        public Statuses GetOrderStatusByID(int StatusID, string con)
        {
            // order_statuses is also the table OrderHelper joins to get statusName.
            return SqlHelper.Single<Statuses>(con, "SELECT * FROM order_statuses WHERE statusID = @StatusID", new { StatusID });
        }
    }
}

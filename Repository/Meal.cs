#region NameSpaces

using System.Linq;
using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Meals of the sellers, with their meal types, galleries and add-ons.</summary>
    public static class Meal
    {
        private const string Columns = "sellerID, categoryID, subCategoryID, foodCategoryID, title, description, price, deliveryTime, image, isActive, isFeatured, isSpeciality";
        private const string Values = "@sellerID, @categoryID, @subCategoryID, @foodCategoryID, @title, @description, @price, @deliveryTime, @image, @isActive, @isFeatured, @isSpeciality";

        private const string Search = @"SELECT m.* FROM meals m JOIN profiles p ON p.profileID = m.sellerID
WHERE (@searchText::text IS NULL OR m.title ILIKE '%' || @searchText || '%') AND (@sellerID = 0 OR m.sellerID = @sellerID)
AND (@categoryID = 0 OR m.categoryID = @categoryID) AND (@subCategoryID = 0 OR m.subCategoryID = @subCategoryID)
AND (@countryID = 0 OR p.countryID = @countryID) AND ";

        private const string Newest = " ORDER BY m.mealID DESC" + SqlHelper.Page;

        /// <summary>Meals of all sellers that match the search, newest first, paged.</summary>
        public static async Task<string> GetAllMeals(MealSearchModel objSearch)
        {
            return await Data.Read(Search + "true" + Newest, objSearch, "rootNode");
        }

        /// <summary>"rootNode" the meal, "MealType" its meal types, "gallery" its images, "addOns" the add-ons of its sub-category.</summary>
        public static async Task<string> GetMealItemByID(int MealID)
        {
            return await Data.Read(@"SELECT * FROM meals WHERE mealID = @MealID;
SELECT t.*, mt.mealTypeName FROM meal_item_types t JOIN meal_types mt USING (mealTypeID) WHERE t.mealID = @MealID ORDER BY t.mealItemTypeID;
SELECT * FROM galleries WHERE mealID = @MealID ORDER BY galleryID;
SELECT a.* FROM add_ons a JOIN meals m USING (subCategoryID) WHERE m.mealID = @MealID ORDER BY a.addOnID",
                new { MealID }, "rootNode", "MealType", "gallery", "addOns");
        }

        /// <summary>Adds the meal when mealID is 0, else edits it, and replaces its types when MealTypesList is set; returns its id.</summary>
        public static async Task<string> AddEditMeal(Entity.Meal Meal)
        {
            string id = await Data.Write(Meal.mealID == 0
                ? $"INSERT INTO meals ({Columns}) VALUES ({Values}) RETURNING mealID"
                : $"UPDATE meals SET ({Columns}) = ({Values}) WHERE mealID = @mealID RETURNING mealID", Meal);
            if (Meal.MealTypesList != null && id != "0")
            {
                await Data.Write(@"DELETE FROM meal_item_types WHERE mealID = @mealID;
INSERT INTO meal_item_types (mealID, mealTypeID) SELECT @mealID, unnest(string_to_array(@types, ','))::int",
                    new { mealID = int.Parse(id), types = string.Join(",", Meal.MealTypesList.Select(t => t.mealTypeID)) });
            }
            return id;
        }

        /// <summary>Sets isActive to the meal's value.</summary>
        public static async Task<string> MarkMealActiveInActive(Entity.Meal Meal)
        {
            return await Data.Write("UPDATE meals SET isActive = @isActive WHERE mealID = @mealID RETURNING mealID", Meal);
        }

        /// <summary>Sets isFeatured to the meal's value.</summary>
        public static async Task<string> MarkMealFeatured(Entity.Meal Meal)
        {
            return await Data.Write("UPDATE meals SET isFeatured = @isFeatured WHERE mealID = @mealID RETURNING mealID", Meal);
        }

        /// <summary>Sets isSpeciality to the meal's value.</summary>
        public static async Task<string> MarkMealSpeciality(Entity.Meal Meal)
        {
            return await Data.Write("UPDATE meals SET isSpeciality = @isSpeciality WHERE mealID = @mealID RETURNING mealID", Meal);
        }

        public static async Task<string> DeleteMeal(Entity.Meal Meal)
        {
            return await Data.Write("DELETE FROM meals WHERE mealID = @mealID RETURNING mealID", Meal);
        }

        /// <summary>The meals of objSearch.sellerID (none when it is 0) that match the search, newest first, paged.</summary>
        public static async Task<string> GetAllSellerMeals(MealSearchModel objSearch)
        {
            return await Data.Read(Search + "m.sellerID = @sellerID" + Newest, objSearch, "rootNode");
        }

        /// <summary>The active add-ons of the sub-category.</summary>
        public static async Task<string> GetAllAddOns(int subCatID)
        {
            return await Data.Read("SELECT * FROM add_ons WHERE subCategoryID = @subCatID AND isActive ORDER BY addOnID", new { subCatID }, "rootNode");
        }
    }
}

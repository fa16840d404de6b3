#region NameSpaces

using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Sub-categories of the meal categories (table sub_categories).</summary>
    public static class SubCategory
    {
        /// <summary>Sub-categories matching searchText on the name and categoryID (0 = all), by id, paged.</summary>
        public static async Task<string> GetAllSubCategories(SubCategorySearchModel objSearch)
        {
            return await Data.Read(@"SELECT * FROM sub_categories WHERE (@searchText::text IS NULL OR subCategoryName ILIKE '%' || @searchText || '%')
AND (@categoryID = 0 OR categoryID = @categoryID) ORDER BY subCategoryID" + SqlHelper.Page, objSearch, "rootNode");
        }

        /// <summary>The sub-category of that id (the parameter is the subCategoryID).</summary>
        public static async Task<string> GetSubCategoryByID(int CategoryID)
        {
            return await Data.Read("SELECT * FROM sub_categories WHERE subCategoryID = @CategoryID", new { CategoryID }, "rootNode");
        }

        /// <summary>Adds the sub-category when subCategoryID is 0, else edits it; returns its id.</summary>
        public static async Task<string> AddEditSubCategory(Entity.SubCategory category)
        {
            return await Data.Write(category.subCategoryID == 0
                ? "INSERT INTO sub_categories (categoryID, subCategoryName, description, isActive) VALUES (@categoryID, @subCategoryName, @description, @isActive) RETURNING subCategoryID"
                : "UPDATE sub_categories SET (categoryID, subCategoryName, description, isActive) = (@categoryID, @subCategoryName, @description, @isActive) WHERE subCategoryID = @subCategoryID RETURNING subCategoryID",
                category);
        }

        /// <summary>Sets isActive to the value carried.</summary>
        public static async Task<string> MarkSubCategoryActiveInActive(Entity.SubCategory category)
        {
            return await Data.Write("UPDATE sub_categories SET isActive = @isActive WHERE subCategoryID = @subCategoryID RETURNING subCategoryID", category);
        }

        /// <summary>Deletes the sub-category (and its add-ons) unless a meal still uses it ("0" then).</summary>
        public static async Task<string> DeleteSubCategory(Entity.SubCategory category)
        {
            return await Data.Write(@"DELETE FROM sub_categories WHERE subCategoryID = @subCategoryID
AND NOT EXISTS (SELECT 1 FROM meals WHERE subCategoryID = @subCategoryID) RETURNING subCategoryID", category);
        }
    }
}

/*
 * Meal list filters whose PageIndex and PageSize match the @PageIndex and @PageSize of
 * SqlHelper.Page, so the object can be passed as the arguments of that paging clause.
 */
namespace Entity
{
    /// <summary>Filters and paging of the meal lists.</summary>
    public class MealSearchModel
    {
        public string searchText { get; set; }
        public int sellerID { get; set; }
        public int categoryID { get; set; }
        public int subCategoryID { get; set; }
        public int countryID { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

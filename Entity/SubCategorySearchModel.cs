namespace Entity
{
    /// <summary>Filters and paging of the sub-category list.</summary>
    public class SubCategorySearchModel
    {
        public string searchText { get; set; }
        public int categoryID { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

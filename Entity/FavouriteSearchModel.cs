namespace Entity
{
    /// <summary>Filters and paging of a buyer's favourites.</summary>
    public class FavouriteSearchModel
    {
        public int buyerID { get; set; }
        public string searchText { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

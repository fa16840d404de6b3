namespace Entity
{
    /// <summary>Filters and paging of the seller list.</summary>
    public class SellerSearchModel
    {
        public string searchText { get; set; }
        public int registrationStatusID { get; set; }
        public int countryID { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

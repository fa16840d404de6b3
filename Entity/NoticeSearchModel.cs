namespace Entity
{
    /// <summary>Filters and paging of the notice lists.</summary>
    public class NoticeSearchModel
    {
        public string searchText { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

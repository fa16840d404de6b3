namespace Entity
{
    /// <summary>Filters and paging of a user's activity log.</summary>
    public class TimelineSearchModel
    {
        public int profileID { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

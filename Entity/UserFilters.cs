namespace Entity
{
    /// <summary>A row of table user_filters.</summary>
    public class UserFilters
    {
        public int userFilterID { get; set; }
        public string filterName { get; set; }
    }
}

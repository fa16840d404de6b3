namespace Entity
{
    /// <summary>A row of table categories.</summary>
    public class Category
    {
        public int categoryID { get; set; }
        public string categoryName { get; set; }
        public bool isActive { get; set; }
    }
}

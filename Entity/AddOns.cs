/*
 * One add-on row; SqlHelper.Query fills each property from the column of the same name, ignoring
 * case.
 */
namespace Entity
{
    /// <summary>A row of table add_ons.</summary>
    public class AddOns
    {
        public int addOnID { get; set; }
        public int? subCategoryID { get; set; }
        public string addOnName { get; set; }
        public decimal price { get; set; }
        public bool isActive { get; set; }
    }
}

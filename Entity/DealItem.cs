/*
 * Links a deal to an optional meal and how many of that meal it includes.
 */
namespace Entity
{
    /// <summary>A row of table deal_items.</summary>
    public class DealItem
    {
        public int dealItemID { get; set; }
        public int dealID { get; set; }
        public int? mealID { get; set; }
        public int quantity { get; set; }
    }
}

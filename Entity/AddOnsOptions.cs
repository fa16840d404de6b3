/*
 * An add-on chosen on an order item; addOnID and price are nullable, so a NULL column leaves them
 * null.
 */
namespace Entity
{
    /// <summary>A row of table order_item_add_ons.</summary>
    public class AddOnsOptions
    {
        public int orderItemAddOnID { get; set; }
        public int orderItemID { get; set; }
        public int? addOnID { get; set; }
        public string addOnName { get; set; }
        public decimal? price { get; set; }
    }
}

/*
 * One line of an order; quantity reads as 0 when its column is NULL, and the addOns list is never
 * sent as a query parameter.
 */
using System.Collections.Generic;

namespace Entity
{
    /// <summary>A row of table order_items.</summary>
    public class OrderItem
    {
        public int orderItemID { get; set; }
        public int orderID { get; set; }
        public int? mealID { get; set; }
        public int? dealID { get; set; }
        public int quantity { get; set; }
        public decimal? price { get; set; }
        public decimal? totalPrice { get; set; }
        public List<AddOnsOptions> addOns { get; set; }
    }
}

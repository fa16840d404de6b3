/*
 * One status change of an order; statusName and dateCreatedTicks are set only when a query returns
 * columns of those names, and otherwise stay null and 0.
 */
using System;

namespace Entity
{
    /// <summary>A row of table order_status_history.</summary>
    public class OrderStatus
    {
        public int orderStatusID { get; set; }
        public int orderID { get; set; }
        public int statusID { get; set; }
        public int? modifiedBy { get; set; }
        public DateTime? dateCreated { get; set; }
        public string statusName { get; set; }
        public long dateCreatedTicks { get; set; }
    }
}

/*
 * An order row plus its items and status history as lists, which SqlHelper.Command skips as
 * parameters because they are neither value types nor strings.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>A row of table orders.</summary>
    public class Order
    {
        public int orderID { get; set; }
        public int? orderNumber { get; set; }
        public int? buyerID { get; set; }
        public int? sellerID { get; set; }
        public DateTime? orderDate { get; set; }
        public DateTime? deliveryDate { get; set; }
        public int statusID { get; set; }
        public string deliveryAddress { get; set; }
        public string comment { get; set; }
        public decimal? deliveryPrice { get; set; }
        public decimal? totalPrice { get; set; }
        /// <summary>
        /// SellerHelper.GetPopularSeller ranks sellers by the average of this column over their
        /// orders; avg ignores NULL ratings, and sellers with no rating at all sort last.
        /// </summary>
        public int? rating { get; set; }
        public DateTime? dateCreated { get; set; }
        public string statusName { get; set; }
        public long orderDateTicks { get; set; }
        public long deliveryDateTicks { get; set; }
        public List<OrderItem> Items { get; set; }
        public List<OrderStatus> StatusHistory { get; set; }
    }
}

/*
 * A deal row read by column name; because SqlHelper.Query skips NULL columns, price and the two
 * flags read as 0 or false when NULL, while the nullable fields stay null.
 */
using System;

namespace Entity
{
    /// <summary>A row of table deals.</summary>
    public class Deal
    {
        public int dealID { get; set; }
        public int sellerID { get; set; }
        public int? categoryID { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public decimal price { get; set; }
        public int? deliveryTime { get; set; }
        public string image { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public bool isActive { get; set; }
        public bool isDealOfTheDay { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

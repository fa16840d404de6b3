/*
 * A seller's package row; price and isActive read as 0 and false when NULL, since SqlHelper.Query
 * skips NULL columns, while weeks and packageType stay null.
 */
using System;

namespace Entity
{
    /// <summary>A row of table packages.</summary>
    public class Package
    {
        public int packageID { get; set; }
        public int sellerID { get; set; }
        public int? packageType { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public decimal price { get; set; }
        public int? weeks { get; set; }
        public string image { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

/*
 * Holds one user_addresses row; Order inserts every field but addressID and dateCreated, and lists
 * a profile's addresses default first, then newest id first.
 */
using System;

namespace Entity
{
    /// <summary>A row of table user_addresses.</summary>
    public class UserAddress
    {
        public int addressID { get; set; }
        public int profileID { get; set; }
        public int? addressTypeID { get; set; }
        public string address { get; set; }
        public string street { get; set; }
        public string area { get; set; }
        public int? cityID { get; set; }
        public int? countryID { get; set; }
        public string postalCode { get; set; }
        public decimal? latitude { get; set; }
        public decimal? longitude { get; set; }
        /// <summary>
        /// When true, the address sorts first in Order's address list.
        /// </summary>
        public bool isDefault { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

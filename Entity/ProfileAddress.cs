/*
 * Holds one profile_addresses row: the postal parts of an address of one profile, with city and
 * country ids that may be null.
 */
using System;

namespace Entity
{
    /// <summary>A row of table profile_addresses.</summary>
    public class ProfileAddress
    {
        public int profileAddressID { get; set; }
        public int profileID { get; set; }
        public string address { get; set; }
        public string street { get; set; }
        public string area { get; set; }
        public int? cityID { get; set; }
        public int? countryID { get; set; }
        public string postalCode { get; set; }
        public DateTime? dateCreated { get; set; }
        /// <summary>
        /// Being a plain long, it reads 0 when never set, unlike the nullable dateCreated.
        /// </summary>
        public long dateCreatedTicks { get; set; }
    }
}

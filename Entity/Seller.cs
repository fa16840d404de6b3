/*
 * Holds one sellers row on top of the inherited profile fields; Lookup joins sellers to profiles
 * where profileID equals sellerID and hides sellers whose profile is deleted.
 */
using System;

namespace Entity
{
    /// <summary>A row of table sellers.</summary>
    public class Seller : Profile
    {
        /// <summary>
        /// Lookup's join takes this as the profileID of the seller's own profile, so both ids carry
        /// the same number.
        /// </summary>
        public int sellerID { get; set; }
        public string businessName { get; set; }
        public string businessDescription { get; set; }
        public string logo { get; set; }
        public int? categoryID { get; set; }
        public int? deliveryTime { get; set; }
        public decimal? minimumOrder { get; set; }
        public decimal? deliveryCharges { get; set; }
        public string workingDays { get; set; }
        public string openingTime { get; set; }
        public string closingTime { get; set; }
        public string bankName { get; set; }
        public string accountTitle { get; set; }
        public string accountNumber { get; set; }
        /// <summary>
        /// Not nullable, so a seller built without a status reads 0 here.
        /// </summary>
        public int registrationStatusID { get; set; }
        public bool isFeatured { get; set; }
        public DateTime? featuredFrom { get; set; }
        public DateTime? featuredTo { get; set; }
        public Client profile { get; set; }
    }
}

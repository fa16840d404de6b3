/*
 * Holds one user_offers row: an offer given to a profile, whether it has been used, and when it
 * was created.
 */
using System;

namespace Entity
{
    /// <summary>A row of table user_offers.</summary>
    public class UserOffer
    {
        public int userOfferID { get; set; }
        public int offerID { get; set; }
        public int profileID { get; set; }
        public bool isUsed { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

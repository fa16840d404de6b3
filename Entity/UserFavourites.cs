/*
 * Holds one user_favourites row linking a buyer to a seller, with the seller's business name
 * carried beside the ids.
 */
using System;

namespace Entity
{
    /// <summary>A row of table user_favourites.</summary>
    public class UserFavourites
    {
        public int favouriteID { get; set; }
        public int buyerID { get; set; }
        public int sellerID { get; set; }
        public DateTime? dateCreated { get; set; }
        public string businessName { get; set; }
    }
}

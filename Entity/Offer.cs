/*
 * A coupon offer row; UserHelper.CheckCouponExist looks up a UserOffer by this offerID, and
 * discount, startDate and endDate stay null when their columns are NULL.
 */
using System;

namespace Entity
{
    /// <summary>A row of table offers.</summary>
    public class Offer
    {
        public int offerID { get; set; }
        public string couponCode { get; set; }
        public string title { get; set; }
        public decimal? discount { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

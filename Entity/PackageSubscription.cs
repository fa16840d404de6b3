/*
 * Holds one package_subscriptions row linking a package to an optional profile, with an optional
 * date range, a price and an active flag.
 */
using System;

namespace Entity
{
    /// <summary>A row of table package_subscriptions.</summary>
    public class PackageSubscription
    {
        public int packageSubscriptionID { get; set; }
        public int packageID { get; set; }
        public int? profileID { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public decimal? price { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

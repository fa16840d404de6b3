/*
 * Holds one subscription_emails row: an email address with an active flag and an optional creation
 * time.
 */
using System;

namespace Entity
{
    /// <summary>A row of table subscription_emails.</summary>
    public class SubscriptionEmail
    {
        public int subscriptionEmailID { get; set; }
        public string email { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

/*
 * A notice row; the nullable ids and dates stay null when their column is NULL, while the bool
 * flags read as false.
 */
using System;

namespace Entity
{
    /// <summary>A row of table notifications.</summary>
    public class Notification
    {
        public int notificationID { get; set; }
        public string title { get; set; }
        public string notice { get; set; }
        public DateTime? noticeDate { get; set; }
        public int? senderID { get; set; }
        public int? receiverID { get; set; }
        public int? notificationTypeID { get; set; }
        public int? notificationGroupID { get; set; }
        public bool isAdminNotice { get; set; }
        public bool isSeller { get; set; }
        public bool isRead { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
        /// <summary>
        /// Filled only from a column named noticeDateTicks, case ignored; without one it stays 0
        /// even when noticeDate is set.
        /// </summary>
        public long noticeDateTicks { get; set; }
    }
}

/*
 * Lists, counts, reads, inserts and marks notifications. The list and the count share one
 * FROM/WHERE fragment, so both cover the same receiver's rows. GetTopNotifications is a fixed page
 * of Notifications, whose paging clause comes from SqlHelper.Rows with StartIndex and PageSize.
 */
#region NameSpaces

using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Notifications received by a profile.</summary>
    public class NotificationHelper
    {
        /// <summary>
        /// Starts with a space so it can follow the select list directly; it matches receiverID
        /// only, so notifications the profile sent are not counted or listed.
        /// </summary>
        private const string Received = " FROM notifications WHERE receiverID = @ProfileID";

        /// <summary>The profile's notifications, newest first (PageSize 0 = all).</summary>
        public List<Notification> Notifications(int ProfileID, string connectionString, int StartIndex, int PageSize)
        {
            // NULLS LAST puts notifications without a noticeDate after dated ones, and
            // notificationID breaks ties so consecutive pages keep one order.
            return SqlHelper.Query<Notification>(connectionString, "SELECT *" + Received +
                " ORDER BY noticeDate DESC NULLS LAST, notificationID DESC" + SqlHelper.Rows,
                new { ProfileID, StartIndex, PageSize });
        }

        public int NotificationsCount(int ProfileID, string connectionString)
        {
            return (int)SqlHelper.Scalar(connectionString, "SELECT count(*)::int" + Received, new { ProfileID });
        }

        /// <summary>The profile's ten newest notifications.</summary>
        public List<Notification> GetTopNotifications(int ProfileID, string connectionString)
        {
            // Reuses Notifications' ordering with StartIndex 0 and PageSize 10.
            return Notifications(ProfileID, connectionString, 0, 10);
        }

        public Notification GetNotificationByID(int NoticeID, string con)
        {
            return SqlHelper.Single<Notification>(con, "SELECT * FROM notifications WHERE notificationID = @NoticeID", new { NoticeID });
        }

        public int? InsertNotification(Notification Notification, string connectionString)
        {
            // The new notificationID comes back through RETURNING; isRead, isActive and noticeDate
            // are stored exactly as the object holds them.
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO notifications (title, notice, noticeDate, senderID, receiverID,
                notificationTypeID, notificationGroupID, isAdminNotice, isSeller, isRead, isActive) VALUES (@title, @notice, @noticeDate,
                @senderID, @receiverID, @notificationTypeID, @notificationGroupID, @isAdminNotice, @isSeller, @isRead, @isActive)
                RETURNING notificationID", Notification);
        }

        /// <summary>Sets the notification's isRead flag; true when the notification exists.</summary>
        public bool UpdateNotificationsStatus(int NotificationID, bool isRead, string connectionString)
        {
            // Only isRead changes; no row with that id means 0 rows updated and so false.
            return SqlHelper.Execute(connectionString, "UPDATE notifications SET isRead = @isRead WHERE notificationID = @NotificationID",
                new { NotificationID, isRead }) > 0;
        }
    }
}

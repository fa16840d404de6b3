#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Notification Facade
    /// </summary>
    public class NotificationFacade
    {
        /// <summary>
        /// The helper is created once per facade instance.
        /// </summary>
        private NotificationHelper NotificationHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public NotificationFacade()
        {
            NotificationHelper = new NotificationHelper();
        }
        /// <summary>
        /// Returns list of Notifications of specific user       
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <param name="connectionString"></param>
        /// <param name="StartIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public List<Entity.Notification> Notifications(int ProfileID, string connectionString, int StartIndex, int PageSize)
        {
            // StartIndex and PageSize go to the helper as given. Pair them with NotificationsCount
            // for the same ProfileID to get the total.
            return NotificationHelper.Notifications(ProfileID, connectionString, StartIndex, PageSize);
        }

        /// <summary>
        /// Returns count of Notifications specific user
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int NotificationsCount(int ProfileID, string connectionString)
        {
            // Counts all notifications for the profile, with no paging, to match Notifications.
            return NotificationHelper.NotificationsCount(ProfileID, connectionString);
        }

        /// <summary>
        /// Returns list of top 10 Notifications by date desc of specific user
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public List<Entity.Notification> GetTopNotifications(int ProfileID, string connectionString)
        {
            // There are no paging arguments; the size of the result is decided by the helper.
            return NotificationHelper.GetTopNotifications(ProfileID, connectionString);
        }

        /// <summary>
        /// Returns Notification model against provided id 
        /// </summary>
        /// <param name="NoticeID"></param> 
        /// <param name="con"></param> 
        /// <returns></returns>  
        public Entity.Notification GetNotificationByID(int NoticeID, string con)
        {
            return NotificationHelper.GetNotificationByID(NoticeID, con);
        }

        /// <summary>
        /// Inserts Notification in database and returns new ID
        /// </summary>
        /// <param name="Notification">Notification model</param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertNotification(Entity.Notification Notification, string connectionString)
        {
            // The new notification ID is nullable, so check it for null before use.
            return NotificationHelper.InsertNotification(Notification, connectionString);
        }

        /// <summary>
        /// Updates status of Notification in database
        /// </summary>
        /// <param name="NotificationID">Notification ID</param>
        /// <param name="isRead">Changed Status</param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public bool UpdateNotificationsStatus(int NotificationID, bool isRead, string connectionString)
        {
            // Sets the read flag to the given value, either true or false, for one notification.
            // The helper's bool is returned unchanged.
            return NotificationHelper.UpdateNotificationsStatus(NotificationID, isRead, connectionString);
        }
    }
}

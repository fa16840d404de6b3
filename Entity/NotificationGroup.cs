namespace Entity
{
    /// <summary>A row of table notification_groups.</summary>
    public class NotificationGroup
    {
        public int notificationGroupID { get; set; }
        public string groupName { get; set; }
    }
}

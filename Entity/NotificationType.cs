namespace Entity
{
    /// <summary>A row of table notification_types.</summary>
    public class NotificationType
    {
        public int notificationTypeID { get; set; }
        public string typeName { get; set; }
    }
}

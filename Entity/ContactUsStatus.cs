namespace Entity
{
    /// <summary>A row of table contact_us_statuses.</summary>
    public class ContactUsStatus
    {
        public int contactUsStatusID { get; set; }
        public string statusName { get; set; }
    }
}

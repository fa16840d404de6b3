namespace Entity
{
    /// <summary>A row of table contact_us_types.</summary>
    public class ContactUsType
    {
        public int contactUsTypeID { get; set; }
        public string typeName { get; set; }
    }
}

/*
 * A contact request row that UserHelper.InsertContactUs passes as arguments, so each property
 * becomes the @name parameter of the same name and a null value is sent as SQL NULL.
 */
using System;

namespace Entity
{
    /// <summary>A row of table contact_us.</summary>
    public class ContactUs
    {
        public int contactUsID { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string subject { get; set; }
        public string message { get; set; }
        public int? contactUsTypeID { get; set; }
        public int? contactUsStatusID { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

/*
 * A document row linked to a profile by profileID; dateCreated stays null when its column is NULL
 * or absent.
 */
using System;

namespace Entity
{
    /// <summary>A row of table documents.</summary>
    public class Documents
    {
        public int documentID { get; set; }
        public int profileID { get; set; }
        public string documentName { get; set; }
        public string documentPath { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}

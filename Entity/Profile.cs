/*
 * Holds one profiles row; Seller, User and SessionObject build on it, and Login and Lookup read
 * its columns by name in their SQL.
 */
using System;

namespace Entity
{
    /// <summary>A row of table profiles.</summary>
    public class Profile
    {
        public int profileID { get; set; }
        /// <summary>
        /// Login signs in roles 1 and 2 as staff and roles 3 and 4 as clients, and Lookup lists
        /// role 4 as buyers.
        /// </summary>
        public int? roleID { get; set; }
        public int? titleID { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Login compares this as stored text on sign-in and password change, and every profile
        /// read in Login and Lookup leaves it out.
        /// </summary>
        public string password { get; set; }
        public int? genderID { get; set; }
        public int? maritalStatusID { get; set; }
        public DateTime? dateOfBirth { get; set; }
        public string phone { get; set; }
        public string profilePic { get; set; }
        public int? countryID { get; set; }
        public int? cityID { get; set; }
        public bool isActive { get; set; }
        public bool isDeleted { get; set; }
        public DateTime? dateCreated { get; set; }
        public UserAddress address { get; set; }
    }
}

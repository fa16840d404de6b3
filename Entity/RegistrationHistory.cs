/*
 * Holds one registration_history row: a profile's registration status at a point in time, who
 * changed it when known, and the status name beside its id.
 */
using System;

namespace Entity
{
    /// <summary>A row of table registration_history.</summary>
    public class RegistrationHistory
    {
        public int registrationHistoryID { get; set; }
        public int profileID { get; set; }
        public int registrationStatusID { get; set; }
        public int? modifiedBy { get; set; }
        public DateTime? dateCreated { get; set; }
        public string statusName { get; set; }
    }
}

/*
 * One log timeline row of a profile, with the id and name of who acted.
 */
using System;

namespace Entity
{
    /// <summary>A row of table log_timeline.</summary>
    public class LogTimeline
    {
        public int logTimelineID { get; set; }
        public int profileID { get; set; }
        public int? actionBy { get; set; }
        public string actionByName { get; set; }
        public string description { get; set; }
        public DateTime? dateCreated { get; set; }
        /// <summary>
        /// Query sets this only from a column named dateCreatedTicks; without such a column it
        /// stays 0.
        /// </summary>
        public long dateCreatedTicks { get; set; }
    }
}

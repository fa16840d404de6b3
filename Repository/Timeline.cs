#region NameSpaces

using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>The activity log (table log_timeline) of the admin actions done to a profile.</summary>
    public static class Timeline
    {
        /// <summary>The log rows of objSearch.profileID, newest first, paged.</summary>
        public static async Task<string> GetUserTimeline(TimelineSearchModel objSearch)
        {
            return await Data.Read("SELECT * FROM log_timeline WHERE profileID = @profileID ORDER BY dateCreated DESC, logTimelineID DESC" + SqlHelper.Page,
                objSearch, "rootNode");
        }
    }
}

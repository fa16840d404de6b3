/*
 * Reads a timeline of LogTimeline rows through Repository.Timeline, deserializes the "rootNode"
 * rows, and fills each row's dateCreatedTicks from its dateCreated value with Convert.ToDateTime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Entity;

namespace ServiceLink
{
    public class Timeline
    {
        public static async Task<List<LogTimeline>> GetUserTimeline(TimelineSearchModel objSearch)
        {
            List<LogTimeline> ListLog = new List<LogTimeline>();

            string strResult = await Repository.Timeline.GetUserTimeline(objSearch);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListLog = JsonHelper.ToClass<List<LogTimeline>>(joResponse.SelectToken("rootNode").ToString(), null);
                // One unparseable date fails the whole read with FormatException, while a null
                // date converts to DateTime.MinValue and so 0 ticks.
                ListLog.ForEach(r => r.dateCreatedTicks = Convert.ToDateTime(r.dateCreated).Ticks);
            }
            return ListLog;
        }
        
    }
}

/*
 * Wraps Repository.Notification so callers get typed Entity.Notification objects instead of JSON
 * text. Each read method awaits a JSON string, parses it, deserializes the "rootNode" array with
 * JsonHelper.ToClass, and fills noticeDateTicks from noticeDate. Write methods (add/edit,
 * activate, delete, mark read, order notices) forward their arguments and return the repository's
 * string unchanged. No state is kept between calls, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Entity;
using Newtonsoft.Json.Linq;

namespace ServiceLink
{
    public static class Notification
    {
        /// <summary>
        /// Returns an empty list when the parsed object has no properties; a non-empty object must
        /// contain "rootNode". Ticks count 100-nanosecond units, so one second is 10,000,000. A
        /// null date converts to DateTime.MinValue and gives 0 ticks.
        /// </summary>
        public static async Task<List<Entity.Notification>> GetAllNotification(NoticeSearchModel objSearch)
        {
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            // JObject.Parse throws if the reply is not a JSON object, so a malformed reply
            // surfaces as an exception rather than as an empty list.
            JObject result = JObject.Parse(await Repository.Notification.GetAllAdminNotifications(objSearch));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                ListNote.ForEach(r => r.noticeDateTicks = Convert.ToDateTime(r.noticeDate).Ticks);                
               
            }

            return ListNote;
        }

        /// <summary>
        /// The reply is still an array under "rootNode", and only its first element is returned. An
        /// empty reply yields a new, unfilled Entity.Notification rather than null, so callers must
        /// inspect its fields instead of testing for null.
        /// </summary>
        public static async Task<Entity.Notification> GetAdminNotifications(int id)
        {
            Entity.Notification item = new Entity.Notification();
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            JObject result = JObject.Parse(await Repository.Notification.GetAdminNoticeByID(id));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                if (ListNote.Count() > 0)
                {
                    item = ListNote[0];
                    // Ticks are set only when the date is neither null nor DateTime.MinValue;
                    // otherwise noticeDateTicks keeps the value the deserializer or the
                    // constructor left.
                    if(item.noticeDate != null)
                        if (item.noticeDate != DateTime.MinValue)
                            item.noticeDateTicks = Convert.ToDateTime(item.noticeDate).Ticks;
                }
            }
            return item;
        }

        /// <summary>
        /// Add and edit share one repository call, and its string result is returned as is.
        /// </summary>
        public static async Task<string> AddEditNotification(Entity.Notification note)
        {
            return await Repository.Notification.AddEditAdminNotice(note);
        }

        public static async Task<string> MarkNoitceActive(Entity.Notification note)
        {
            return await Repository.Notification.MarkNoitceActive(note);
        }

        public static async Task<string> DeleteAdminNotice(Entity.Notification note)
        {
            return await Repository.Notification.DeleteAdminNotice(note);
        }

        /// <summary>
        /// sender and receiver are nullable and are forwarded unchanged, together with noticeDate
        /// and isSeller.
        /// </summary>
        public static async Task<string> AddOrderNotification(string title, string notice, int? sender, int? receiver, DateTime noticeDate, bool isSeller)
        {
            return await Repository.Notification.AddOrderNotice(title, notice, sender, receiver, noticeDate, isSeller);
        }

        public static async Task<string> MarkNoitceRead(int noticeID, bool isSeller)
        {
            return await Repository.Notification.MarkNoitceRead(noticeID, isSeller);
        }

        /// <summary>
        /// Uses the same parse-and-tick steps as GetAllNotification; GetSellerTopNotice below
        /// differs only in the repository call it makes.
        /// </summary>
        public static async Task<List<Entity.Notification>> GetBuyerTopNotice(int id)
        {
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            JObject result = JObject.Parse(await Repository.Notification.GetBuyerTopNotice(id));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                ListNote.ForEach(r => r.noticeDateTicks = Convert.ToDateTime(r.noticeDate).Ticks);
            }

            return ListNote;

        }

        public static async Task<List<Entity.Notification>> GetSellerTopNotice(int id)
        {
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            JObject result = JObject.Parse(await Repository.Notification.GetSellerTopNotice(id));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                ListNote.ForEach(r => r.noticeDateTicks = Convert.ToDateTime(r.noticeDate).Ticks);
            }

            return ListNote;

        }

        /// <summary>
        /// Any filtering by objSearch and profileID happens in the repository call; this method
        /// only converts the reply and fills the ticks.
        /// </summary>
        public static async Task<List<Entity.Notification>> GetAllBuyerNotifications(NoticeSearchModel objSearch, int profileID)
        {
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            JObject result = JObject.Parse(await Repository.Notification.GetAllBuyerNotifications(objSearch, profileID));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                ListNote.ForEach(r => r.noticeDateTicks = Convert.ToDateTime(r.noticeDate).Ticks);

            }

            return ListNote;
        }

        public static async Task<List<Entity.Notification>> GetAllSellerNotifications(NoticeSearchModel objSearch, int profileID)
        {
            List<Entity.Notification> ListNote = new List<Entity.Notification>();
            JObject result = JObject.Parse(await Repository.Notification.GetAllSellerNotifications(objSearch, profileID));
            if (result.Count > 0)
            {
                ListNote = JsonHelper.ToClass<List<Entity.Notification>>(result.SelectToken("rootNode").ToString());
                ListNote.ForEach(r => r.noticeDateTicks = Convert.ToDateTime(r.noticeDate).Ticks);

            }

            return ListNote;
        }
    }
}

#region NameSpaces

using System;
using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Admin notices (isAdminNotice) and order notices (sent to a buyer, or to a seller when isSeller) in table notifications.</summary>
    public static class Notification
    {
        private const string Columns = "title, notice, noticeDate, senderID, receiverID, notificationTypeID, notificationGroupID, isActive";
        private const string Values = "@title, @notice, COALESCE(@noticeDate::timestamp, localtimestamp), @senderID, @receiverID, @notificationTypeID, @notificationGroupID, @isActive";

        private const string Search = "(@searchText::text IS NULL OR concat_ws(' ', title, notice) ILIKE '%' || @searchText || '%')";
        private const string Newest = " ORDER BY noticeDate DESC NULLS LAST, notificationID DESC" + SqlHelper.Page;

        private const string OrderNotices = "SELECT * FROM notifications WHERE NOT isAdminNotice AND receiverID = @id AND isSeller = @isSeller AND " + Search + Newest;

        /// <summary>Admin notices matching searchText on title or notice, newest first, paged.</summary>
        public static async Task<string> GetAllAdminNotifications(NoticeSearchModel objSearch)
        {
            return await Data.Read("SELECT * FROM notifications WHERE isAdminNotice AND " + Search + Newest, objSearch, "rootNode");
        }

        public static async Task<string> GetAdminNoticeByID(int id)
        {
            return await Data.Read("SELECT * FROM notifications WHERE notificationID = @id AND isAdminNotice", new { id }, "rootNode");
        }

        /// <summary>Adds the admin notice when notificationID is 0 (noticeDate defaults to now), else edits it; returns its id.</summary>
        public static async Task<string> AddEditAdminNotice(Entity.Notification note)
        {
            return await Data.Write(note.notificationID == 0
                ? $"INSERT INTO notifications (isAdminNotice, {Columns}) VALUES (true, {Values}) RETURNING notificationID"
                : $"UPDATE notifications SET ({Columns}) = ({Values}) WHERE notificationID = @notificationID AND isAdminNotice RETURNING notificationID", note);
        }

        /// <summary>Sets the admin notice's isActive to the value carried.</summary>
        public static async Task<string> MarkNoitceActive(Entity.Notification note)
        {
            return await Data.Write("UPDATE notifications SET isActive = @isActive WHERE notificationID = @notificationID AND isAdminNotice RETURNING notificationID", note);
        }

        public static async Task<string> DeleteAdminNotice(Entity.Notification note)
        {
            return await Data.Write("DELETE FROM notifications WHERE notificationID = @notificationID AND isAdminNotice RETURNING notificationID", note);
        }

        /// <summary>Adds an order notice from sender to receiver: a seller's when isSeller, else a buyer's. Returns its id.</summary>
        public static async Task<string> AddOrderNotice(string title, string notice, int? sender, int? receiver, DateTime noticeDate, bool isSeller)
        {
            return await Data.Write(@"INSERT INTO notifications (title, notice, senderID, receiverID, noticeDate, isSeller)
VALUES (@title, @notice, @sender, @receiver, @noticeDate, @isSeller) RETURNING notificationID", new { title, notice, sender, receiver, noticeDate, isSeller });
        }

        /// <summary>Marks the notice read when its isSeller matches; returns its id, "0" when none.</summary>
        public static async Task<string> MarkNoitceRead(int noticeID, bool isSeller)
        {
            return await Data.Write("UPDATE notifications SET isRead = true WHERE notificationID = @noticeID AND isSeller = @isSeller RETURNING notificationID",
                new { noticeID, isSeller });
        }

        /// <summary>The newest 5 order notices to the buyer.</summary>
        public static async Task<string> GetBuyerTopNotice(int id)
        {
            return await Data.Read(OrderNotices, new { id, isSeller = false, searchText = (string)null, PageIndex = 1, PageSize = 5 }, "rootNode");
        }

        /// <summary>The newest 5 order notices to the seller.</summary>
        public static async Task<string> GetSellerTopNotice(int id)
        {
            return await Data.Read(OrderNotices, new { id, isSeller = true, searchText = (string)null, PageIndex = 1, PageSize = 5 }, "rootNode");
        }

        /// <summary>The buyer's order notices matching searchText, newest first, paged.</summary>
        public static async Task<string> GetAllBuyerNotifications(NoticeSearchModel objSearch, int profileID)
        {
            return await Data.Read(OrderNotices, new { id = profileID, isSeller = false, objSearch.searchText, objSearch.PageIndex, objSearch.PageSize }, "rootNode");
        }

        /// <summary>The seller's order notices matching searchText, newest first, paged.</summary>
        public static async Task<string> GetAllSellerNotifications(NoticeSearchModel objSearch, int profileID)
        {
            return await Data.Read(OrderNotices, new { id = profileID, isSeller = true, objSearch.searchText, objSearch.PageIndex, objSearch.PageSize }, "rootNode");
        }
    }
}

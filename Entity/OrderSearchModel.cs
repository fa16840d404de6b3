/*
 * Order list filters whose PageIndex and PageSize match the parameters of SqlHelper.Page; a null
 * fromDate or toDate is sent as SQL NULL.
 */
using System;

namespace Entity
{
    /// <summary>Filters and paging of the order lists.</summary>
    public class OrderSearchModel
    {
        public string searchText { get; set; }
        public int buyerID { get; set; }
        public int sellerID { get; set; }
        public int statusID { get; set; }
        public DateTime? fromDate { get; set; }
        public DateTime? toDate { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}

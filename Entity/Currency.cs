/*
 * One currency row, mapped from columns by name; a NULL column leaves its string property null.
 */
namespace Entity
{
    /// <summary>A row of table currencies.</summary>
    public class Currency
    {
        public int currencyID { get; set; }
        public string currencyName { get; set; }
        public string currencyCode { get; set; }
        public string symbol { get; set; }
    }
}

namespace Entity
{
    /// <summary>A row of table countries.</summary>
    public class Country
    {
        public int countryID { get; set; }
        public string countryName { get; set; }
        public int? currencyID { get; set; }
    }
}

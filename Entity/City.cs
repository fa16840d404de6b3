namespace Entity
{
    /// <summary>A row of table cities.</summary>
    public class City
    {
        public int cityID { get; set; }
        public string cityName { get; set; }
        public int? countryID { get; set; }
    }
}

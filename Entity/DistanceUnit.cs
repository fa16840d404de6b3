namespace Entity
{
    /// <summary>A row of table distance_units.</summary>
    public class DistanceUnit
    {
        public int distanceUnitID { get; set; }
        public string unitName { get; set; }
    }
}

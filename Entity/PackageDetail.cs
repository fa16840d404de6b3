/*
 * Holds one row of package_details: an entry of a package, placed by week and optionally by day
 * and meal.
 */
namespace Entity
{
    /// <summary>A row of table package_details.</summary>
    public class PackageDetail
    {
        public int packageDetailID { get; set; }
        public int packageID { get; set; }
        public int week { get; set; }
        public int? day { get; set; }
        public int? mealID { get; set; }
        public string description { get; set; }
    }
}

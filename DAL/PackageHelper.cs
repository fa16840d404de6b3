/*
 * Queries and writes packages, package_details and package_subscriptions through SqlHelper. The
 * front-end list and its count share the Filters fragment and the Args builder, so both apply the
 * same term, price, type and seller conditions. Seller lists go through Packages, and detail reads
 * go through the three-argument ListPackageDetailByPackageID. Inserts return the new id through
 * RETURNING, and updates match on the id property of the object passed.
 */
#region NameSpaces

using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Packages of meals by week, their details and subscriptions.</summary>
    public class PackageHelper
    {
        /// <summary>
        /// Each condition is skipped when its parameter is null or 0; the ::text and ::numeric
        /// casts give PostgreSQL a type for a null parameter. term matches case-insensitively
        /// anywhere in title or description.
        /// </summary>
        private const string Filters = @" FROM packages WHERE isActive AND (@term::text IS NULL OR title ILIKE '%' || @term || '%'
            OR description ILIKE '%' || @term || '%') AND (@start::numeric IS NULL OR price >= @start) AND (@end::numeric IS NULL
            OR price <= @end) AND (@PackageType = 0 OR packageType = @PackageType) AND (@ProfileID = 0 OR sellerID = @ProfileID)";

        /// <summary>
        /// An empty term becomes null so the Filters condition skips it; the price strings go
        /// through SqlHelper.Number.
        /// </summary>
        private static object Args(string term, string StartPrice, string EndPrice, int PackageType, int StartIndex, int PageSize, int ProfileID)
        {
            return new
            {
                term = string.IsNullOrEmpty(term) ? null : term,
                start = SqlHelper.Number(StartPrice),
                end = SqlHelper.Number(EndPrice),
                PackageType, StartIndex, PageSize, ProfileID
            };
        }

        /// <summary>Active packages by term, price, PackageType and seller ProfileID (0 = all), newest first.</summary>
        public List<Package> PackageList(string term, string StartPrice, string EndPrice, int PackageType, int StartIndex, int PageSize, string con, int ProfileID)
        {
            // Newest first means highest packageID; the paging clause comes after the sort, so
            // pages follow that order.
            return SqlHelper.Query<Package>(con, "SELECT *" + Filters + " ORDER BY packageID DESC" + SqlHelper.Rows,
                Args(term, StartPrice, EndPrice, PackageType, StartIndex, PageSize, ProfileID));
        }

        /// <summary>The number of packages PackageList finds for all sellers.</summary>
        public int PackageListCount(string term, string StartPrice, string EndPrice, int PackageType, string con)
        {
            // StartIndex and PageSize are passed as 0 because no paging is appended; ProfileID 0
            // turns off the seller condition.
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int" + Filters, Args(term, StartPrice, EndPrice, PackageType, 0, 0, 0));
        }

        /// <summary>The seller's packages, newest first (PageSize 0 = all).</summary>
        public List<Package> Packages(int SellerID, string con, int StartIndex, int PageSize)
        {
            // Includes inactive packages, unlike PackageList, which keeps only active ones.
            return SqlHelper.Query<Package>(con, "SELECT * FROM packages WHERE sellerID = @SellerID ORDER BY packageID DESC" + SqlHelper.Rows,
                new { SellerID, StartIndex, PageSize });
        }

        public int PackagesCount(int SellerID, string con)
        {
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int FROM packages WHERE sellerID = @SellerID", new { SellerID });
        }

        public Package GetPackageByID(int PackageID, string con)
        {
            return SqlHelper.Single<Package>(con, "SELECT * FROM packages WHERE packageID = @PackageID", new { PackageID });
        }

        /// <summary>The package's details by week, day and id.</summary>
        public List<PackageDetail> ListPackageDetailByPackageID(int PackageID, string con)
        {
            // week 0 makes the week condition true for every row.
            return ListPackageDetailByPackageID(PackageID, 0, con);
        }

        /// <summary>The package's details of that week (0 = all weeks) by day and id.</summary>
        public List<PackageDetail> ListPackageDetailByPackageID(int PackageID, int week, string con)
        {
            // Example: week 2 returns only week 2 rows, ordered by day and then id; week 0 returns
            // every week, ordered by week, day and id.
            return SqlHelper.Query<PackageDetail>(con, @"SELECT * FROM package_details WHERE packageID = @PackageID AND (@week = 0 OR week = @week)
                ORDER BY week, day, packageDetailID", new { PackageID, week });
        }

        /// <summary>All the seller's packages, newest first.</summary>
        public List<Package> ListPackageBySellerID(int SellerID, string con)
        {
            // StartIndex 0 and PageSize 0 ask Packages for the whole list.
            return Packages(SellerID, con, 0, 0);
        }

        public int? InsertPackage(Package Package, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO packages (sellerID, packageType, title, description, price, weeks, image, isActive)
                VALUES (@sellerID, @packageType, @title, @description, @price, @weeks, @image, @isActive) RETURNING packageID", Package);
        }

        public void UpdatePackage(Package Package, string connectionString)
        {
            // Also rewrites sellerID, so the package passes to whatever seller the object holds.
            SqlHelper.Execute(connectionString, @"UPDATE packages SET sellerID = @sellerID, packageType = @packageType, title = @title,
                description = @description, price = @price, weeks = @weeks, image = @image, isActive = @isActive WHERE packageID = @packageID", Package);
        }

        public int? InsertPackageDetail(PackageDetail Package, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO package_details (packageID, week, day, mealID, description)
                VALUES (@packageID, @week, @day, @mealID, @description) RETURNING packageDetailID", Package);
        }

        public void UpdatePackageDetail(PackageDetail Package, string connectionString)
        {
            // packageID is rewritten too, so a detail can move to another package.
            SqlHelper.Execute(connectionString, @"UPDATE package_details SET packageID = @packageID, week = @week, day = @day, mealID = @mealID,
                description = @description WHERE packageDetailID = @packageDetailID", Package);
        }

        /// <summary>Deletes the package, its details and subscriptions; true when it existed.</summary>
        public bool DeletePackage(int PackageID, string con)
        {
            return SqlHelper.Execute(con, "DELETE FROM packages WHERE packageID = @PackageID", new { PackageID }) > 0;
        }

        public int? InsertPackageSubscription(PackageSubscription Package, string connectionString)
        {
            // Returns the new packageSubscriptionID; the subscription keeps its own price,
            // separate from the package's.
            return (int?)SqlHelper.Scalar(connectionString, @"INSERT INTO package_subscriptions (packageID, profileID, startDate, endDate, price, isActive)
                VALUES (@packageID, @profileID, @startDate, @endDate, @price, @isActive) RETURNING packageSubscriptionID", Package);
        }

        public void UpdatePackageSubscription(PackageSubscription Package, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE package_subscriptions SET packageID = @packageID, profileID = @profileID, startDate = @startDate,
                endDate = @endDate, price = @price, isActive = @isActive WHERE packageSubscriptionID = @packageSubscriptionID", Package);
        }

        public void UpdatePackageSubscriptionProfileID(int PackageSubscriptionID, int ProfileID, string connectionString)
        {
            // Changes only the subscriber; dates, price and isActive stay.
            SqlHelper.Execute(connectionString, "UPDATE package_subscriptions SET profileID = @ProfileID WHERE packageSubscriptionID = @PackageSubscriptionID",
                new { PackageSubscriptionID, ProfileID });
        }
    }
}

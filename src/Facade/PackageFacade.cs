#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Contains methods for Packages
    /// </summary>
    public class PackageFacade
    {
        /// <summary>
        /// Every call in this class goes to this one helper, which the constructor creates. None of
        /// the methods here check arguments or catch errors, so those rules and failures come from
        /// the helper.
        /// </summary>
        private PackageHelper PackageHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public PackageFacade()
        {
            // Each facade instance gets its own helper. Callers that create a new facade per
            // request also get a new helper each time.
            PackageHelper = new PackageHelper();
        }

        /// <summary>
        /// Returns list of package Against provided parameters.
        /// </summary>
        /// <param name="term"></param>
        /// <param name="StartPrice"></param>
        /// <param name="EndPrice"></param>
        /// <param name="PackageType"></param>
        /// <param name="StartIndex">For pagination</param>
        /// <param name="PageSize">For pagination</param>
        /// <param name="con"></param>
        /// <param name="ProfileID"></param>
        /// <returns></returns>
        public List<Entity.Package> PackageList(string term, string StartPrice, string EndPrice, int PackageType, int StartIndex, int PageSize, string con, int ProfileID = 0)
        {
            // ProfileID defaults to 0 when the caller leaves it out, and the 0 is passed on to the
            // helper unchanged. StartPrice and EndPrice stay strings here and are not parsed or
            // range-checked in this layer.
            return PackageHelper.PackageList(term, StartPrice, EndPrice, PackageType, StartIndex, PageSize, con, ProfileID);
        }

        /// <summary>
        /// Returns count of record against provided parameters.
        /// </summary>
        /// <param name="term"></param>
        /// <param name="StartPrice"></param>
        /// <param name="EndPrice"></param>
        /// <param name="PackageType"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public int PackageListCount(string term, string StartPrice, string EndPrice, int PackageType, string con)
        {
            // Takes the same filters as PackageList but has no paging or ProfileID. Pass the same
            // term, prices and type as the list call so the count matches the pages shown.
            return PackageHelper.PackageListCount(term, StartPrice, EndPrice, PackageType, con);
        }

        /// <summary>
        /// Returns list of packages aganist provided parameters
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="con">ConnectionString</param>
        /// <param name="StartIndex">For pagination</param>
        /// <param name="PageSize">For pagination</param>
        /// <returns></returns>
        public List<Entity.Package> Packages(int SellerID, string con, int StartIndex, int PageSize)
        {
            // The connection string comes second here, before the paging values. This order
            // differs from PackageList, so check positional arguments when switching between the
            // two.
            return PackageHelper.Packages(SellerID, con, StartIndex, PageSize);
        }

        /// <summary>
        /// Returns count of packages against provided parameters
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public int PackagesCount(int SellerID, string con)
        {
            // Use this as the total that goes with Packages for the same SellerID when working out
            // the page count.
            return PackageHelper.PackagesCount(SellerID, con);
        }

        /// <summary>
        /// Retuns Model of package by provided parameters
        /// </summary>
        /// <param name="PackageID"></param>
        /// <param name="con">ConnectionString</param>
        /// <returns></returns>
        public Entity.Package GetPackageByID(int PackageID, string con)
        {
            // Whatever the helper returns for an unknown ID, including null, is passed straight
            // back to the caller.
            return PackageHelper.GetPackageByID(PackageID, con);
        }

        /// <summary>
        /// Returns list of package details against provided parameters
        /// </summary>
        /// <param name="PackageID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<PackageDetail> ListPackageDetailByPackageID(int PackageID, string con)
        {
            return PackageHelper.ListPackageDetailByPackageID(PackageID, con);
        }

        /// <summary>
        /// Returns list of package details against provided parameters
        /// </summary>
        /// <param name="PackageID"></param>
        /// <param name="week"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<PackageDetail> ListPackageDetailByPackageID(int PackageID, int week, string con)
        {
            // This overload adds the week filter and calls the same helper method name as the
            // overload without it. Overload resolution picks the helper version by the int week
            // argument.
            return PackageHelper.ListPackageDetailByPackageID(PackageID, week, con);
        }

        /// <summary>
        /// Returns list of packages against provided parameters
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<Entity.Package> ListPackageBySellerID(int SellerID, string con)
        {
            // Unlike Packages, this call has no StartIndex or PageSize.
            return PackageHelper.ListPackageBySellerID(SellerID, con);
        }

        /// <summary>
        /// Inserts package record in database and returns new package ID.
        /// </summary>
        /// <param name="Package">Model</param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertPackage(Entity.Package Package, string connectionString)
        {
            // The new ID comes back as a nullable int, so callers must handle a null result before
            // using it as a key.
            return PackageHelper.InsertPackage(Package, connectionString);
        }

        /// <summary>
        /// Updates package record
        /// </summary>
        /// <param name="Package">Model</param>
        /// <param name="connectionString"></param>
        public void UpdatePackage(Entity.Package Package, string connectionString)
        {
            PackageHelper.UpdatePackage(Package, connectionString);
        }

        /// <summary>
        /// Inserts package details in database and returns new package detail ID
        /// </summary>
        /// <param name="Package"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertPackageDetail(PackageDetail Package, string connectionString)
        {
            // This also returns a nullable ID. The returned value is not written back onto the
            // passed PackageDetail here.
            return PackageHelper.InsertPackageDetail(Package, connectionString);
        }

        /// <summary>
        /// Updates package detail record
        /// </summary>
        /// <param name="Package"></param>
        /// <param name="connectionString"></param>
        public void UpdatePackageDetail(PackageDetail Package, string connectionString)
        {
            PackageHelper.UpdatePackageDetail(Package, connectionString);
        }

        /// <summary>
        /// Deletes package record from database
        /// </summary>
        /// <param name="PackageID"></param>
        /// <param name="con"></param>
        public bool DeletePackage(int PackageID, string con)
        {
            // The bool from the helper is returned as is. This layer neither interprets it nor
            // throws on it.
            return PackageHelper.DeletePackage(PackageID, con);
        }


        /// <summary>
        /// Inserts package subscription record in database and returns new package Subscription ID
        /// </summary>
        /// <param name="Package"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertPackageSubscription(PackageSubscription Package, string connectionString)
        {
            // The new subscription ID is nullable. UpdatePackageSubscriptionProfileID needs that
            // ID, so a null result leaves nothing to link a profile to.
            return PackageHelper.InsertPackageSubscription(Package, connectionString);
        }

        /// <summary>
        /// Updates package subscription record in database.
        /// </summary>
        /// <param name="Package"></param>
        /// <param name="connectionString"></param>
        public void UpdatePackageSubscription(PackageSubscription Package, string connectionString)
        {
            PackageHelper.UpdatePackageSubscription(Package, connectionString);
        }

        /// <summary>
        /// Updates package subscription profile id according to the provided parameters.
        /// </summary>
        /// <param name="PackageSubscriptionID"></param>
        /// <param name="ProfileID"></param>
        /// <param name="connectionString"></param>
        public void UpdatePackageSubscriptionProfileID(int PackageSubscriptionID, int ProfileID, string connectionString)
        {
            // This changes only the profile link of an existing subscription, found by
            // PackageSubscriptionID, and leaves the rest of the record alone.
            PackageHelper.UpdatePackageSubscriptionProfileID(PackageSubscriptionID, ProfileID, connectionString);
        }
    }
}

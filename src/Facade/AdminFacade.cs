/*
 * Forwards coupon lookups to an AdminHelper built once per facade, returning whatever Offer it
 * finds for the given connection string.
 */
using Entity;
using DAL.Helper;

namespace ServiceLink.Facade
{
    /// <summary>
    /// Offer Facade
    /// </summary>
    public class AdminFacade
    {
        private AdminHelper AdminHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public AdminFacade()
        {
            AdminHelper = new AdminHelper();
        }
        /// <summary>
        /// Adds no checks, so null or empty arguments reach the helper unchanged.
        /// </summary>
        public Offer CheckCouponExist(string Coupon, string con)
        {
            return AdminHelper.CheckCouponExist(Coupon, con);
        }
    }
}

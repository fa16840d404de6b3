#region NameSpaces

using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Admin lookups.</summary>
    public class AdminHelper
    {
        /// <summary>The offer whose coupon code is Coupon, or null.</summary>
        public Offer CheckCouponExist(string Coupon, string con)
        {
            return SqlHelper.Single<Offer>(con, "SELECT * FROM offers WHERE couponCode = @Coupon ORDER BY offerID DESC LIMIT 1", new { Coupon });
        }
    }
}

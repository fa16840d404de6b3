#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Contains methods for Sellers
    /// </summary>
    public class SellerFacade
    {
        /// <summary>
        /// The helper is created once per facade instance.
        /// </summary>
        private SellerHelper sellerHelper;
        public SellerFacade()
        {
            sellerHelper = new SellerHelper();
        }

        /// <summary>
        /// Inserts seller into database
        /// </summary>
        /// <param name="Seller">SellerModel</param>
        /// <param name="connectionString">Database Connection</param>
        public void InsertSeller(Entity.Seller Seller, string connectionString)
        {
             sellerHelper.InsertSeller(Seller, connectionString);
        }

        /// <summary>
        /// Updates sellers detail in data base against provided parameters
        /// </summary>
        /// <param name="Seller">SellerModel</param>
        /// <param name="connectionString">Database Connection</param>
        public void UpdateSeller(Entity.Seller Seller, string connectionString)
        {
             sellerHelper.UpdateSeller(Seller, connectionString);
        }

        #region FrontEnd

        /// <summary>
        /// Returns Seller info based on provided id
        /// </summary>
        /// <param name="profileID"></param>
        /// <param name="con">Database Connection</param>
        /// <returns></returns>
        public Entity.Seller GetSellerByID(int profileID, string con)
        {
            // The parameter is named profileID, and it is the ID used to look up the seller.
            return sellerHelper.GetSellerByID(profileID, con);
        }

        /// <summary>
        /// Returns List of Seller info based on provided id
        /// </summary>
        /// <param name="CountryID">Location</param>
        /// <param name="term">Wich is used to search</param>
        /// <param name="con">Database Connection</param>
        /// <returns></returns>
        public List<Entity.Seller> GetPopularSeller(int CountryID, string term, string con)
        {
            return sellerHelper.GetPopularSeller(CountryID, term, con);
        }

        /// <summary>
        /// Returns List of Seller info based on provided id
        /// </summary>
        /// <param name="CountryID">Location</param>
        /// <param name="term">Wich is used to search</param>
        /// <param name="PageSize">For Pagination</param>
        /// <param name="PageIndex">For Pagination</param>
        /// <param name="DeliveryTime">.</param>
        /// <param name="CategoryID">.</param>
        /// <param name="con">Database Connection</param>
        /// <returns></returns>
        public List<Entity.Seller> GetAllSellers(int CountryID, string term, int PageIndex, int PageSize, string DeliveryTime,int CategoryID, string con)
        {
            // The argument order changes here: con moves ahead of the paging values in the helper
            // call. Keep this mapping if either signature changes.
            return sellerHelper.GetAllSellers(CountryID, term, con, PageIndex, PageSize, DeliveryTime, CategoryID);
        }

        /// <summary>
        /// Returns List of Seller info based on provided id
        /// </summary>
        /// <param name="CountryID">Location</param>
        /// <param name="term">Wich is used to search</param>
        /// <param name="con">Database Connection</param>
        /// <returns></returns>
        public int GetAllSellersCount(int CountryID, string term, string DeliveryTime, int CategoryID, string con)
        {
            // This takes the same filters as GetAllSellers, minus paging, so use it as the total
            // for the page count.
            return sellerHelper.GetAllSellersCount(CountryID, term, DeliveryTime, CategoryID, con);
        }
        #endregion FrontEnd
    }
}

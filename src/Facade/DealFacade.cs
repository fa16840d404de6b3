/*
 * Passes deal, deal item and gallery calls straight to a DealHelper built in the constructor and
 * returns whatever the helper returns. No state besides that helper is held, and each call
 * supplies the connection string the helper uses.
 */
using System.Collections.Generic;
using Entity;
using DAL.Helper;

namespace ServiceLink.Facade
{
    public class DealFacade
    {
        private DealHelper DealHelper;

        public DealFacade()
        {
            this.DealHelper = new DealHelper();
        }
        /// <summary>
        /// The argument order differs from the helper's: the connection string is last here but
        /// third in the helper call, after CountryID and term, so keep both lists in step when
        /// adding a filter.
        /// </summary>
        public List<Entity.Deal> GetAllDeals(int CountryID, string term, int PageIndex, int PageSize, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID,string con)
        {
            return this.DealHelper.GetAllDeals(CountryID, term, con, PageIndex, PageSize, DeliveryTime, StartPrice, EndPrice, CategoryID );
        }

        /// <summary>
        /// Takes the same filters as GetAllDeals but without PageIndex and PageSize, and here the
        /// connection string stays last in the helper call as well.
        /// </summary>
        public int GetAllDealsCount(int CountryID, string term, string DeliveryTime, string StartPrice, string EndPrice, int CategoryID, string con)
        {
            return this.DealHelper.GetAllDealsCount(CountryID, term, DeliveryTime, StartPrice, EndPrice, CategoryID,con);
        }
        public List<Entity.Deal> ListDealBySellerID(int SellerID,string con)
        {
            return this.DealHelper.ListDealBySellerID(SellerID, con);
        }

        /// <summary>
        /// The nullable int result comes from the helper unchanged; this layer adds no check on it.
        /// </summary>
        public int? InsertDeal(Entity.Deal Deal, string connectionString)
        {
            return this.DealHelper.InsertDeal(Deal, connectionString);
        }
        public int? InsertDealItem(Entity.DealItem DealItem, string connectionString)
        {
            return this.DealHelper.InsertDealItem(DealItem, connectionString);
        }

        public void UpdateDeal(Entity.Deal Deal, string connectionString)
        {
            this.DealHelper.UpdateDeal(Deal, connectionString);
        }

        /// <summary>
        /// Returns the helper's bool unchanged; this layer does not touch deal items or gallery
        /// rows itself.
        /// </summary>
        public bool DeleteDeal(int DealID, string connectionString)
        {
            return this.DealHelper.DeleteDeal(DealID, connectionString);
        }

        public Entity.Deal GetDealByID(int DealID, string con)
        {
            return this.DealHelper.GetDealByID(DealID, con);
        }
        public List<DealItem> ListDealItemsByDealID(int DealID, string con)
        {
            return this.DealHelper.ListDealItemsByDealID(DealID, con);
        }
        public List<Gallery> ListGalleryByDealID(int DealID, string con) 
        {
            return this.DealHelper.ListGalleryByDealID(DealID, con);
        }

        public void InsertGallery(Gallery Gallery, string connectionString)
        {
            this.DealHelper.InsertGallery(Gallery, connectionString);
        }
        public Deal GetTopDeal(string con)
        {
            return this.DealHelper.GetTopDeal(con);
        }
        public void ChangeAllDealoftheDay(int DealID, string con)
        {
            this.DealHelper.ChangeAllDealoftheDay(DealID, con);
        }
        public double GetDealMaxPrice(string con)
        {
            return this.DealHelper.GetDealMaxPrice(con);
        }
    }
}

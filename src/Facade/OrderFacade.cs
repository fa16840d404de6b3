#region NameSpaces

using DAL.Helper;
using Entity;
using System.Collections.Generic;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Order Facade
    /// </summary>
    public class OrderFacade
    {
        /// <summary>
        /// Order, order item, order number and status calls all go through this single helper
        /// instance.
        /// </summary>
        private OrderHelper OrderHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public OrderFacade()
        {
            OrderHelper = new OrderHelper();
        }

        #region Buyer

        /// <summary>
        /// Returns list of Orders of specific buyer      
        /// </summary>
        /// <param name="BuyerID"></param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public List<Entity.Order> BuyerOrders(int BuyerID, string connectionString)
        {
            // Buyer orders have no paging, unlike SellerOrders.
            return OrderHelper.BuyerOrders(BuyerID, connectionString);
        }
        #endregion Buyer

        #region Seller

        /// <summary>
        /// Returns list of Orders of specific seller       
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="CountryID"></param>
        /// <param name="con"></param>
        /// <param name="StartIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="DateFilter"></param>
        /// <returns></returns>
        public List<Entity.Order> SellerOrders(int SellerID, int CountryID, string con, int StartIndex, int PageSize, int DateFilter)
        {
            // DateFilter is an int passed to the helper as is; its meaning is defined there. Use
            // the same value in SellerOrdersCount so page totals match.
            return OrderHelper.SellerOrders(SellerID, CountryID, con, StartIndex, PageSize, DateFilter);
        }

        /// <summary>
        /// Returns count of Orders of specific seller
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="CountryID"></param>
        /// <param name="con"></param>
        /// <param name="DateFilter"></param>
        /// <returns></returns>
        public int SellerOrdersCount(int SellerID, int CountryID, string con, int DateFilter)
        {
            // This takes the same SellerID, CountryID and DateFilter as SellerOrders, without
            // paging.
            return OrderHelper.SellerOrdersCount(SellerID, CountryID, con, DateFilter);
        }

        #endregion Seller

        #region Order
        /// <summary>
        /// Inserts Order in database
        /// </summary>
        /// <param name="Order">Order model</param>
        /// <param name="connectionString"></param>
        public void InsertOrder(Entity.Order Order, string connectionString)
        {
            // Returns nothing, so the new order's ID is not available from this call.
            OrderHelper.InsertOrder(Order, connectionString);
        }

        /// <summary>
        /// Updates Order record in database
        /// </summary>
        /// <param name="Order">Order model</param>
        /// <param name="connectionString"></param>
        public void UpdateOrder(Entity.Order Order, string connectionString)
        {
            OrderHelper.UpdateOrder(Order, connectionString);
        }

        /// <summary>
        /// Updates buyerID in order record against specific order
        /// </summary>
        /// <param name="OrderID">ID of order</param>
        /// <param name="BuyerID">ID of buyer</param>
        /// <param name="connectionString"></param>
        public void UpdateBuyerIDInOrder(int OrderID, int BuyerID ,string connectionString)
        {
            // Only the buyer reference of the existing order is changed.
            OrderHelper.UpdateBuyerIDInOrder(OrderID, BuyerID, connectionString);
        }

        /// <summary>
        /// Updates address in order record against specific order
        /// </summary>
        /// <param name="OrderID">ID of order</param>
        /// <param name="Address">Address of order</param>
        /// <param name="connectionString"></param>
        public void UpdateDeliveryAddressInOrder(int OrderID, string Address, string connectionString)
        {
            // Only the delivery address is changed. The address string is not checked here.
            OrderHelper.UpdateDeliveryAddressInOrder(OrderID, Address, connectionString);
        }

        /// <summary>
        /// Returns Order model according to provided id        
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Entity.Order GetOrderByID(int OrderID, string con)
        {
            return OrderHelper.GetOrderByID(OrderID, con);
        }
        #endregion Order

        #region Order Item
        /// <summary>
        /// Inserts OrderItem in database against order record
        /// </summary>
        /// <param name="OrderItem">OrderItem model</param>
        /// <param name="connectionString"></param>
        public void InsertOrderItem(Entity.OrderItem OrderItem, string connectionString)
        {
             OrderHelper.InsertOrderItem(OrderItem, connectionString);
        }

        /// <summary>
        /// Updates OrderItem in database against order record
        /// </summary>
        /// <param name="OrderItem">OrderItem model</param>
        /// <param name="connectionString"></param>
        public void UpdateOrderItem(Entity.OrderItem OrderItem, string connectionString)
        {
             OrderHelper.UpdateOrderItem(OrderItem, connectionString);
        }

        /// <summary>
        /// Returns list of OrderItems Against specific order ID
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public List<OrderItem> GetOrderItemsByOrderID(int OrderID, string con)
        {
            return OrderHelper.GetOrderItemsByOrderID(OrderID,con);
        }

        /// <summary>
        /// Despite the plural name, this removes one item by OrderItemID through the helper's
        /// DeleteOrderItem.
        /// </summary>
        public void DeleteOrderItems(int OrderItemID, string connectionString)
        {
            OrderHelper.DeleteOrderItem(OrderItemID, connectionString);
        }

        /// <summary>
        /// The last order number comes from the database through the helper. Nothing here reserves
        /// it, so two callers can read the same value.
        /// </summary>
        public int GetLastOrderNumber(string con)
        {
            return OrderHelper.GetLastOrderNumber(con);
        }

        #endregion Order Item

        #region Order Status
        /// <summary>
        /// Inserts order status detail against provided parameters
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="StatusID"></param>
        /// <param name="ModifiedBy">ID who is logged In and updating data</param>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public int? InsertOrderStatus(int OrderID,int StatusID,int ModifiedBy,string connectionString)
        {
                // Adds a status entry for an order and returns its nullable ID. ModifiedBy records
                // who made the change.
                return OrderHelper.InsertOrderStatus(OrderID,StatusID, ModifiedBy, connectionString);
        }

        /// <summary>
        /// Updates status details of specific order
        /// </summary>
        /// <param name="OrderID">Order ID</param>
        /// <param name="StatusID">Status ID</param>
        /// <param name="connectionString"></param>
        public bool UpdatExistingOrderStatus(int OrderID, int StatusID, string connectionString)
        {
            // Takes OrderID and StatusID but no ModifiedBy, unlike UpdateOrderStatusByOrderID.
            return OrderHelper.UpdatExistingOrderStatus(OrderID, StatusID, connectionString);
        }


        /// <summary>
        /// Updates status details of specific order
        /// </summary>
        /// <param name="OrderStatusID">OrderStatusID</param>
        /// <param name="StatusID">Status ID</param>
        /// <param name="ModifiedBy">ID who is logged In and updating data</param>
        /// <param name="connectionString"></param>
        public bool UpdateOrderStatus(int OrderStatusID, int StatusID, int ModifiedBy, string connectionString)
        {
           // This selects the record by order-status ID, not by order ID. Use
           // UpdateOrderStatusByOrderID when you only have the order.
           return OrderHelper.UpdateOrderStatus(OrderStatusID, StatusID, ModifiedBy, connectionString);
        }

        /// <summary>
        /// Updates status details of specific order
        /// </summary>
        /// <param name="OrderID">Order ID</param>
        /// <param name="StatusID">Status ID</param>
        /// <param name="ModifiedBy">ID who is logged In and updating data</param>
        /// <param name="connectionString"></param>
        public bool UpdateOrderStatusByOrderID(int OrderID, int StatusID, int ModifiedBy, string connectionString)
        {
           // This takes the same values as UpdateOrderStatus but selects by OrderID.
           return OrderHelper.UpdateOrderStatusByOrderID(OrderID, StatusID, ModifiedBy, connectionString);
        }

        /// <summary>
        /// Updates status of specific order number
        /// </summary>
        /// <param name="OrderNumber">Order Number</param>
        /// <param name="isFree">Whether the order number is free</param>
        /// <param name="connectionString"></param>
        public bool UpdateOrderNumberStatus(int OrderNumber, bool isFree, string connectionString)
        {
           // isFree marks whether the order number is available for use again. The helper's bool
           // is returned unchanged.
           return OrderHelper.UpdateOrderNumberStatus(OrderNumber, isFree, connectionString);
        }
        #endregion Order Status

    }

}

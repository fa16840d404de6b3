#region NameSpaces

using System;
using System.Collections.Generic;
using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Orders, their items, order numbers and the history of their statuses.</summary>
    public class OrderHelper
    {
        private const string Select = "SELECT o.*, s.statusName FROM orders o JOIN order_statuses s USING (statusID)";

        // DateFilter on orderDate: 0 = all, 1 = today, 2 = the last 7 days, 3 = the last 30 days.
        private const string SellerWhere = @" LEFT JOIN profiles b ON b.profileID = o.buyerID WHERE o.sellerID = @SellerID
            AND o.statusID <> 1 AND (@CountryID = 0 OR b.countryID = @CountryID) AND o.orderDate >= CASE @DateFilter
            WHEN 1 THEN current_date WHEN 2 THEN localtimestamp - interval '7 days' WHEN 3 THEN localtimestamp - interval '30 days' ELSE '-infinity' END";

        private const string AddStatus = @"WITH o AS (UPDATE orders SET statusID = @StatusID WHERE orderID = @OrderID RETURNING orderID)
            INSERT INTO order_status_history (orderID, statusID, modifiedBy) SELECT orderID, @StatusID, @ModifiedBy FROM o RETURNING orderStatusID";

        /// <summary>The buyer's orders with their status names, newest first.</summary>
        public List<Order> BuyerOrders(int BuyerID, string connectionString)
        {
            return SqlHelper.Query<Order>(connectionString, Select + " WHERE o.buyerID = @BuyerID ORDER BY o.orderDate DESC, o.orderID DESC", new { BuyerID });
        }

        /// <summary>The seller's orders but baskets, newest first; CountryID is the buyer's.</summary>
        public List<Order> SellerOrders(int SellerID, int CountryID, string con, int StartIndex, int PageSize, int DateFilter)
        {
            return SqlHelper.Query<Order>(con, Select + SellerWhere + " ORDER BY o.orderDate DESC, o.orderID DESC" + SqlHelper.Rows,
                new { SellerID, CountryID, StartIndex, PageSize, DateFilter });
        }

        /// <summary>The number of orders SellerOrders finds.</summary>
        public int SellerOrdersCount(int SellerID, int CountryID, string con, int DateFilter)
        {
            return (int)SqlHelper.Scalar(con, "SELECT count(*)::int FROM orders o" + SellerWhere, new { SellerID, CountryID, DateFilter });
        }

        /// <summary>Inserts the order; statusID 0 makes it a basket and a null orderDate means now.</summary>
        public void InsertOrder(Order Order, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"INSERT INTO orders (orderNumber, buyerID, sellerID, orderDate, deliveryDate, statusID,
                deliveryAddress, comment, deliveryPrice, totalPrice, rating) VALUES (@orderNumber, @buyerID, @sellerID,
                COALESCE(@orderDate, localtimestamp), @deliveryDate, COALESCE(NULLIF(@statusID, 0), 1), @deliveryAddress, @comment,
                @deliveryPrice, @totalPrice, @rating)", Order);
        }

        /// <summary>Updates the order by orderID; a null orderDate or 0 statusID keeps the old one.</summary>
        public void UpdateOrder(Order Order, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE orders SET orderNumber = @orderNumber, buyerID = @buyerID, sellerID = @sellerID,
                orderDate = COALESCE(@orderDate, orderDate), deliveryDate = @deliveryDate, statusID = COALESCE(NULLIF(@statusID, 0), statusID),
                deliveryAddress = @deliveryAddress, comment = @comment, deliveryPrice = @deliveryPrice, totalPrice = @totalPrice,
                rating = @rating WHERE orderID = @orderID", Order);
        }

        public void UpdateBuyerIDInOrder(int OrderID, int BuyerID, string connectionString)
        {
            SqlHelper.Execute(connectionString, "UPDATE orders SET buyerID = @BuyerID WHERE orderID = @OrderID", new { OrderID, BuyerID });
        }

        public void UpdateDeliveryAddressInOrder(int OrderID, string Address, string connectionString)
        {
            SqlHelper.Execute(connectionString, "UPDATE orders SET deliveryAddress = @Address WHERE orderID = @OrderID", new { OrderID, Address });
        }

        /// <summary>The order with its status name, or null.</summary>
        public Order GetOrderByID(int OrderID, string con)
        {
            return SqlHelper.Single<Order>(con, Select + " WHERE o.orderID = @OrderID", new { OrderID });
        }

        public void InsertOrderItem(OrderItem OrderItem, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"INSERT INTO order_items (orderID, mealID, dealID, quantity, price, totalPrice)
                VALUES (@orderID, @mealID, @dealID, @quantity, @price, @totalPrice)", OrderItem);
        }

        public void UpdateOrderItem(OrderItem OrderItem, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE order_items SET orderID = @orderID, mealID = @mealID, dealID = @dealID,
                quantity = @quantity, price = @price, totalPrice = @totalPrice WHERE orderItemID = @orderItemID", OrderItem);
        }

        public List<OrderItem> GetOrderItemsByOrderID(int OrderID, string con)
        {
            return SqlHelper.Query<OrderItem>(con, "SELECT * FROM order_items WHERE orderID = @OrderID ORDER BY orderItemID", new { OrderID });
        }

        public void DeleteOrderItem(int OrderItemID, string connectionString)
        {
            SqlHelper.Execute(connectionString, "DELETE FROM order_items WHERE orderItemID = @OrderItemID", new { OrderItemID });
        }

        /// <summary>The highest order number on an order or taken, 0 when none.</summary>
        public int GetLastOrderNumber(string con)
        {
            return Convert.ToInt32(SqlHelper.Scalar(con, @"SELECT GREATEST((SELECT max(orderNumber) FROM orders),
                (SELECT max(orderNumber) FROM order_numbers WHERE NOT isFree), 0)"));
        }

        /// <summary>Sets the order's status and adds a history row; its id, or null when no such order.</summary>
        public int? InsertOrderStatus(int OrderID, int StatusID, int ModifiedBy, string connectionString)
        {
            return (int?)SqlHelper.Scalar(connectionString, AddStatus, new { OrderID, StatusID, ModifiedBy });
        }

        /// <summary>Sets the status of the order and its newest history row; true when the order exists.</summary>
        public bool UpdatExistingOrderStatus(int OrderID, int StatusID, string connectionString)
        {
            return SqlHelper.Execute(connectionString, @"WITH h AS (UPDATE order_status_history SET statusID = @StatusID WHERE orderStatusID =
                (SELECT max(orderStatusID) FROM order_status_history WHERE orderID = @OrderID))
                UPDATE orders SET statusID = @StatusID WHERE orderID = @OrderID", new { OrderID, StatusID }) > 0;
        }

        /// <summary>Changes history row OrderStatusID and its order's status; true when the row exists.</summary>
        public bool UpdateOrderStatus(int OrderStatusID, int StatusID, int ModifiedBy, string connectionString)
        {
            return SqlHelper.Execute(connectionString, @"WITH h AS (UPDATE order_status_history SET statusID = @StatusID, modifiedBy = @ModifiedBy
                WHERE orderStatusID = @OrderStatusID RETURNING orderID) UPDATE orders o SET statusID = @StatusID FROM h WHERE o.orderID = h.orderID",
                new { OrderStatusID, StatusID, ModifiedBy }) > 0;
        }

        /// <summary>Sets the order's status and adds a history row; true when the order exists.</summary>
        public bool UpdateOrderStatusByOrderID(int OrderID, int StatusID, int ModifiedBy, string connectionString)
        {
            return InsertOrderStatus(OrderID, StatusID, ModifiedBy, connectionString) != null;
        }

        /// <summary>Marks the order number free or taken, adding it when new; true when written.</summary>
        public bool UpdateOrderNumberStatus(int OrderNumber, bool isFree, string connectionString)
        {
            return SqlHelper.Execute(connectionString, @"INSERT INTO order_numbers (orderNumber, isFree) VALUES (@OrderNumber, @isFree)
                ON CONFLICT (orderNumber) DO UPDATE SET isFree = EXCLUDED.isFree", new { OrderNumber, isFree }) > 0;
        }
    }
}

#region NameSpaces

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Orders, baskets, their items and the buyers' addresses.</summary>
    public static class Order
    {
        private const string Orders = "SELECT o.*, s.statusName FROM orders o JOIN order_statuses s USING (statusID) WHERE ";

        private const string Basket = "o.statusID = 1 AND o.buyerID = @buyerID AND o.orderDate::date = @orderDate::date";

        internal const string Addresses = "SELECT * FROM user_addresses WHERE profileID = @ProfileID ORDER BY isDefault DESC, addressID DESC";

        internal const string AddAddress = @"INSERT INTO user_addresses (profileID, addressTypeID, address, street, area, cityID, countryID, postalCode, latitude, longitude, isDefault)
VALUES (@profileID, @addressTypeID, @address, @street, @area, @cityID, @countryID, @postalCode, @latitude, @longitude, @isDefault) RETURNING addressID";

        /// <summary>The orders (not baskets) that the search model's filters select, a page of them, newest first.</summary>
        private static Task<string> Search(OrderSearchModel objSearch, string where)
        {
            return Data.Read(Orders + where + @" o.statusID <> 1 AND @buyerID IN (0, o.buyerID) AND @sellerID IN (0, o.sellerID) AND @statusID IN (0, o.statusID)
AND o.orderDate::date BETWEEN COALESCE(@fromDate::date, '-infinity') AND COALESCE(@toDate::date, 'infinity') AND concat(o.orderNumber) ILIKE concat('%', @searchText::text, '%')
ORDER BY o.orderDate DESC, o.orderID DESC" + SqlHelper.Page, objSearch, "rootNode");
        }

        public static async Task<string> GetAllOrders(OrderSearchModel objSearch)
        {
            return await Search(objSearch, "");
        }

        /// <summary>The orders of the buyer or seller that the search model sets (none when it sets neither).</summary>
        public static async Task<string> GetAllClientOrders(OrderSearchModel objSearch)
        {
            return await Search(objSearch, "@buyerID + @sellerID > 0 AND");
        }

        public static async Task<string> GetBuyerOrderHistory(OrderSearchModel objSearch)
        {
            return await Search(objSearch, "o.buyerID = @buyerID AND");
        }

        public static async Task<string> GetSellerOrderHistory(OrderSearchModel objSearch)
        {
            return await Search(objSearch, "o.sellerID = @sellerID AND");
        }

        /// <summary>"rootNode" the order, "status" its status history (oldest first), "items" its items.</summary>
        public static async Task<string> GetOrderDetail(int OrderID)
        {
            return await Data.Read(Orders + @"o.orderID = @OrderID;
SELECT h.*, s.statusName FROM order_status_history h JOIN order_statuses s USING (statusID) WHERE h.orderID = @OrderID ORDER BY h.dateCreated, h.orderStatusID;
SELECT * FROM order_items WHERE orderID = @OrderID ORDER BY orderItemID", new { OrderID }, "rootNode", "status", "items");
        }

        /// <summary>Inserts the order (orderID 0) or updates it, then inserts or updates its items and inserts their new add-ons.</summary>
        public static async Task<string> AddEditOrder(Entity.Order ord)
        {
            string id = await Data.Write(ord.orderID == 0
                ? @"INSERT INTO orders (orderNumber, buyerID, sellerID, orderDate, deliveryDate, statusID, deliveryAddress, comment, deliveryPrice, totalPrice)
VALUES (@orderNumber, @buyerID, @sellerID, COALESCE(@orderDate, LOCALTIMESTAMP), @deliveryDate, COALESCE(NULLIF(@statusID, 0), 1), @deliveryAddress, @comment, @deliveryPrice, @totalPrice) RETURNING orderID"
                : @"UPDATE orders SET orderNumber = @orderNumber, buyerID = @buyerID, sellerID = @sellerID, orderDate = COALESCE(@orderDate, orderDate), deliveryDate = @deliveryDate,
statusID = COALESCE(NULLIF(@statusID, 0), statusID), deliveryAddress = @deliveryAddress, comment = @comment, deliveryPrice = @deliveryPrice, totalPrice = @totalPrice
WHERE orderID = @orderID RETURNING orderID", ord);
            foreach (OrderItem item in id == "0" ? new List<OrderItem>() : ord.Items ?? new List<OrderItem>())
            {
                item.orderID = int.Parse(id);
                item.orderItemID = int.Parse(await Data.Write(item.orderItemID == 0
                    ? "INSERT INTO order_items (orderID, mealID, dealID, quantity, price, totalPrice) VALUES (@orderID, @mealID, @dealID, @quantity, @price, @totalPrice) RETURNING orderItemID"
                    : @"UPDATE order_items SET mealID = @mealID, dealID = @dealID, quantity = @quantity, price = @price, totalPrice = @totalPrice
WHERE orderItemID = @orderItemID AND orderID = @orderID RETURNING orderItemID", item));
                foreach (AddOnsOptions addOn in item.orderItemID == 0 ? new List<AddOnsOptions>() : item.addOns ?? new List<AddOnsOptions>())
                {
                    if (addOn.orderItemAddOnID == 0)
                    {
                        addOn.orderItemID = item.orderItemID;
                        addOn.orderItemAddOnID = int.Parse(await Data.Write(@"INSERT INTO order_item_add_ons (orderItemID, addOnID, addOnName, price)
VALUES (@orderItemID, @addOnID, @addOnName, @price) RETURNING orderItemAddOnID", addOn));
                    }
                }
            }
            return id;
        }

        /// <summary>The buyer's basket with the seller whose orderDate falls on that day.</summary>
        public static async Task<string> GetBuyerIncompleteOrder(int sellerID, int buyerID, DateTime orderDate)
        {
            return await Data.Read(Orders + Basket + " AND o.sellerID = @sellerID ORDER BY o.orderID DESC", new { sellerID, buyerID, orderDate }, "rootNode");
        }

        /// <summary>The buyer's baskets of that day as "rootNode", their items as "orderItems" and the items' add-ons as "orderAddOn".</summary>
        public static async Task<string> GetBuyerCheckOutOrders(int buyerID, DateTime orderDate)
        {
            return await Data.Read(Orders + Basket + $@" ORDER BY o.orderID;
SELECT i.* FROM order_items i JOIN orders o USING (orderID) WHERE {Basket} ORDER BY i.orderItemID;
SELECT a.* FROM order_item_add_ons a JOIN order_items i USING (orderItemID) JOIN orders o USING (orderID) WHERE {Basket} ORDER BY a.orderItemAddOnID",
                new { buyerID, orderDate }, "rootNode", "orderItems", "orderAddOn");
        }

        /// <summary>Sets the order item's quantity and prices (invariant numbers; an unreadable price keeps the old one).</summary>
        public static async Task<string> changeItemQuantity(int id, string price, string totalPrice, int quantity)
        {
            return await Data.Write(@"UPDATE order_items SET quantity = @quantity, price = COALESCE(@price, price), totalPrice = COALESCE(@totalPrice, totalPrice)
WHERE orderItemID = @id RETURNING orderItemID", new { id, price = SqlHelper.Number(price), totalPrice = SqlHelper.Number(totalPrice), quantity });
        }

        /// <summary>Deletes the order item orderItemID when its order belongs to the buyer profileID.</summary>
        public static async Task<string> DeleteOrderItem(int profileID, int orderItemID)
        {
            return await Data.Write(@"DELETE FROM order_items i USING orders o WHERE i.orderItemID = @orderItemID AND o.orderID = i.orderID AND o.buyerID = @profileID
RETURNING i.orderItemID", new { profileID, orderItemID });
        }

        /// <summary>Deletes the order when it belongs to the buyer profileID.</summary>
        public static async Task<string> DeleteOrder(int profileID, int orderID)
        {
            return await Data.Write("DELETE FROM orders WHERE orderID = @orderID AND buyerID = @profileID RETURNING orderID", new { profileID, orderID });
        }

        /// <summary>Sets the order's status and adds it to the order's status history, dated statusDate.</summary>
        public static async Task<string> UpdateOrderStatus(int orderID, int statusID, DateTime statusDate)
        {
            return await Data.Write(@"WITH o AS (UPDATE orders SET statusID = @statusID WHERE orderID = @orderID RETURNING orderID)
INSERT INTO order_status_history (orderID, statusID, dateCreated) SELECT orderID, @statusID, @statusDate FROM o RETURNING orderID", new { orderID, statusID, statusDate });
        }

        /// <summary>Writes the delivery address, comment and price onto each listed order; returns the last id written.</summary>
        public static async Task<string> AddOrderDeliveryAddress(List<OrderDeliveryAddress> ord, string address, string comment, string price)
        {
            string id = "0";
            foreach (OrderDeliveryAddress item in ord ?? new List<OrderDeliveryAddress>())
            {
                string written = await Data.Write(@"UPDATE orders SET deliveryAddress = @address, comment = @comment, deliveryPrice = @price
WHERE orderID = @orderID RETURNING orderID", new { item.orderID, address, comment, price = SqlHelper.Number(price) });
                id = written == "0" ? id : written;
            }
            return id;
        }

        public static async Task<string> AddBuyerDeliveryAddress(UserAddress add)
        {
            return await Data.Write(AddAddress, add);
        }

        public static async Task<string> GetBuyerAddress(int buyerID)
        {
            return await Data.Read(Addresses, new { ProfileID = buyerID }, "rootNode");
        }

        /// <summary>Sets the rating of the order when it belongs to the buyer profileID.</summary>
        public static async Task<string> AddOrderRating(int orderID, int profileID, int rating)
        {
            return await Data.Write("UPDATE orders SET rating = @rating WHERE orderID = @orderID AND buyerID = @profileID RETURNING orderID", new { orderID, profileID, rating });
        }

        /// <summary>The buyer's newest five orders that are not baskets.</summary>
        public static async Task<string> GetBuyerDashboardOrders(int profileID)
        {
            return await Data.Read(Orders + "o.buyerID = @profileID AND o.statusID <> 1 ORDER BY o.orderDate DESC, o.orderID DESC LIMIT 5", new { profileID }, "rootNode");
        }
    }
}

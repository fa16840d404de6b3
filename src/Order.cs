/*
 * Turns the JSON replies of Repository.Order into Entity.Order, OrderItem, OrderStatus and
 * UserAddress objects, and forwards write operations with their arguments unchanged. Each read
 * method parses the reply into a JObject, deserializes the "rootNode" array with
 * JsonHelper.ToClass, and fills deliveryDateTicks and orderDateTicks from the matching dates. Two
 * methods also build object graphs from extra arrays in the same reply. GetOrderDetail attaches
 * "status" and "items" to one order, and GetBuyerCheckOutOrders joins "orderItems" to orders by
 * orderID and "orderAddOn" to items by orderItemID.
 */
using Entity;
using Newtonsoft.Json.Linq;
using Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ServiceLink
{
    public class Order
    {
        /// <summary>
        /// An empty JSON object gives an empty list; a non-empty one must carry "rootNode". Both
        /// date fields become ticks (one second is 10,000,000), and a null date converts to
        /// DateTime.MinValue, which is 0 ticks.
        /// </summary>
        public static async Task<List<Entity.Order>> GetAllOrders(OrderSearchModel objSearch)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetAllOrders(objSearch));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }

            return ListOrder;
        }

        /// <summary>
        /// Builds one order with its status history and items from a single reply. Only the first
        /// "rootNode" entry is used. The "status" and "items" arrays are attached even when no
        /// order came back, so the caller may get a fresh Entity.Order that carries only those
        /// lists.
        /// </summary>
        public static async Task<Entity.Order> GetOrderDetail(int OrderID)
        {
            Entity.Order Order = new Entity.Order();
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            List<OrderItem> ListOrderItem = new List<OrderItem>();
            List<OrderStatus> ListStatus = new List<OrderStatus>();
            JObject result = JObject.Parse(await Repository.Order.GetOrderDetail(OrderID));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);

                // Only the first order in "rootNode" is used; an empty array keeps the new Entity.Order.
                if (ListOrder.Count() > 0)
                    Order = ListOrder[0];

                // Both arrays are optional. When an array is absent or empty, StatusHistory or
                // Items keeps the value the order had after deserialization or construction.
                if (result.SelectToken("status") != null)
                {
                    ListStatus = JsonHelper.ToClass<List<OrderStatus>>(result.SelectToken("status").ToString());
                    if (ListStatus.Count() > 0)
                    {
                        // Each status entry gets dateCreatedTicks through the same
                        // Convert.ToDateTime conversion used for the order dates.
                        ListStatus.ForEach(r => r.dateCreatedTicks = Convert.ToDateTime(r.dateCreated).Ticks);
                        Order.StatusHistory = ListStatus;

                    }
                }
                if (result.SelectToken("items") != null)
                {
                    ListOrderItem = JsonHelper.ToClass<List<OrderItem>>(result.SelectToken("items").ToString());
                    if (ListOrderItem.Count() > 0)
                        Order.Items = ListOrderItem;
                }

                

            }
            return Order;
        }

        public static async Task<string> AddEditOrder(Entity.Order ord)
        {
            return await Repository.Order.AddEditOrder(ord);
        }

        /// <summary>
        /// The repository picks the orders from sellerID, buyerID and orderDate; this method only
        /// deserializes them and fills both tick fields.
        /// </summary>
        public static async Task<List<Entity.Order>> GetBuyerIncompleteOrder(int sellerID, int buyerID, DateTime orderDate)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetBuyerIncompleteOrder(sellerID, buyerID, orderDate));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
            }
            return ListOrder;
        }

        /// <summary>
        /// Returns the buyer's orders for orderDate with their items and add-ons nested inside.
        /// Orders, items and add-ons arrive as three flat arrays in one reply and are joined here
        /// in memory.
        /// </summary>
        public static async Task<List<Entity.Order>> GetBuyerCheckOutOrders(int buyerID, DateTime orderDate)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            List<OrderItem> ListOrderItem = new List<OrderItem>();
            List<AddOnsOptions> ListAddOns = new List<AddOnsOptions>();
            JObject result = JObject.Parse(await Repository.Order.GetBuyerCheckOutOrders(buyerID, orderDate));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }
            // This check runs outside the result.Count test. On an empty object SelectToken
            // returns null, so the item list stays empty and no join happens.
            if (result.SelectToken("orderItems") != null)
            {
                ListOrderItem = JsonHelper.ToClass<List<OrderItem>>(result.SelectToken("orderItems").ToString());
            }
            if (result.SelectToken("orderAddOn") != null)
            {
                ListAddOns = JsonHelper.ToClass<List<AddOnsOptions>>(result.SelectToken("orderAddOn").ToString());
                // Each item's addOns list is replaced by the add-ons whose orderItemID matches.
                // For example, add-ons for item IDs 7, 7 and 9 give item 7 two entries, item 9
                // one, and every other item an empty list. When the add-on array is missing or
                // empty, item addOns keep their deserialized values.
                if (ListAddOns.Count() > 0)
                {
                    foreach (OrderItem ord in ListOrderItem)
                    {
                        ord.addOns = new List<AddOnsOptions>();
                        // Each item scans the whole add-on list, so the cost grows with items
                        // times add-ons.
                        List<AddOnsOptions> validItems = ListAddOns.Where(i => i.orderItemID == ord.orderItemID).ToList();
                        foreach (AddOnsOptions item in validItems)
                        {
                            ord.addOns.Add(item);
                        }
                    }
                }
            }

            // Applies the same join one level up: each order's Items is rebuilt from the items
            // carrying its orderID. Items whose orderID matches no order do not appear in the
            // result. With no items at all, Items keeps its deserialized value.
            if (ListOrderItem.Count() > 0)
            {
                foreach (Entity.Order ord in ListOrder)
                {
                    ord.Items = new List<OrderItem>();
                    List<OrderItem> validItems = ListOrderItem.Where(i => i.orderID == ord.orderID).ToList();
                    foreach (OrderItem item in validItems)
                    {
                        ord.Items.Add(item);
                    }
                }
            }

            return ListOrder;
        }

        /// <summary>
        /// Calls Repository.Order.DeleteOrder, passing profileID along with orderID.
        /// </summary>
        public static async Task<string> DeleteMeal(int profileID, int orderID)
        {
            return await Repository.Order.DeleteOrder(profileID, orderID);
        }

        public static async Task<string> DeleteOrderItem(int profileID, int orderItemID)
        {
            return await Repository.Order.DeleteOrderItem(profileID, orderItemID);
        }

        /// <summary>
        /// statusDate comes from the caller; no clock is read here.
        /// </summary>
        public static async Task<string> UpdateOrderStatus(int orderID, int statusID, DateTime statusDate)
        {
            return await Repository.Order.UpdateOrderStatus(orderID, statusID, statusDate);
        }

        public static async Task<List<Entity.Order>> GetBuyerOrderHistory(OrderSearchModel objSearch)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetBuyerOrderHistory(objSearch));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }
            return ListOrder;
        }

        public static async Task<List<Entity.Order>> GetSellerOrderHistory(OrderSearchModel objSearch)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetSellerOrderHistory(objSearch));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }
            return ListOrder;
        }

        public static async Task<List<Entity.Order>> GetBuyerDashboardOrders(int profileID)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetBuyerDashboardOrders(profileID));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }
            return ListOrder;
        }

        public static async Task<string> AddBuyerDeliveryAddress(Entity.UserAddress add)
        {
            return await Repository.Order.AddBuyerDeliveryAddress(add);
        }

        public static async Task<string> AddOrderRating(int orderID, int profileID, int rating)
        {
            return await Repository.Order.AddOrderRating(orderID, profileID, rating);
        }

        /// <summary>
        /// Addresses have no date fields, so no tick conversion is done, unlike the order readers.
        /// </summary>
        public static async Task<List<Entity.UserAddress>> GetBuyerAddress(int buyerID)
        {
            List<Entity.UserAddress> ListAdd = new List<Entity.UserAddress>();
            JObject result = JObject.Parse(await Repository.Order.GetBuyerAddress(buyerID));
            if (result.Count > 0)
            {
                ListAdd = JsonHelper.ToClass<List<Entity.UserAddress>>(result.SelectToken("rootNode").ToString());
            }
            return ListAdd;
        }

        /// <summary>
        /// The single address, comment and price strings travel together with the whole
        /// OrderDeliveryAddress list in one repository call.
        /// </summary>
        public static async Task<string> AddOrderDeliveryAddress(List<OrderDeliveryAddress> ord, string address, string comment, string price)
        {
            return await Repository.Order.AddOrderDeliveryAddress(ord, address, comment, price);
        }

        public static async Task<List<Entity.Order>> GetAllClientOrders(OrderSearchModel objSearch)
        {
            List<Entity.Order> ListOrder = new List<Entity.Order>();
            JObject result = JObject.Parse(await Repository.Order.GetAllClientOrders(objSearch));
            if (result.Count > 0)
            {
                ListOrder = JsonHelper.ToClass<List<Entity.Order>>(result.SelectToken("rootNode").ToString());
                ListOrder.ForEach(r => r.deliveryDateTicks = Convert.ToDateTime(r.deliveryDate).Ticks);
                ListOrder.ForEach(r => r.orderDateTicks = Convert.ToDateTime(r.orderDate).Ticks);
            }

            return ListOrder;
        }
        /// <summary>
        /// price and totalPrice are strings and pass through unparsed; no arithmetic with quantity
        /// happens here.
        /// </summary>
        public static async Task<string> changeItemQuantity(int id, string price, string totalPrice, int quantity)
        {
            return await Repository.Order.changeItemQuantity(id, price, totalPrice, quantity);
        }
    }

    
}

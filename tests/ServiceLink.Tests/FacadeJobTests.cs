/*
 * Integration tests that run the facades against the live database through the shared connection
 * string. Each test creates its own users, sellers, meals and other rows through Db and the
 * facades, then reads them back. Searches are scoped by a Db.Unique term and by a country or
 * seller made for the test, so rows left by other tests do not change the counts. Figures that
 * span the whole database, such as maximum prices and the last order number, are checked with
 * lower bounds or against a value read first. A few rows are inserted or read with raw SQL through
 * SqlHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL.Helper;
using Entity;
using ServiceLink.Facade;
using Xunit;

namespace ServiceLink.Tests
{
    /// <summary>The synchronous facades over DAL.Helper.</summary>
    public class FacadeJobTests
    {
        /// <summary>
        /// Same connection string as Db, so rows made by the helpers and by these tests live in one
        /// database.
        /// </summary>
        private static readonly string Con = Db.Con;

        [Fact]
        public void AddressIsInsertedReadAndUpdated()
        {
            AddressFacade facade = new AddressFacade();
            int buyer = Db.NewUser(4).profileID;
            facade.Insert(new UserAddress { profileID = buyer, addressTypeID = 1, address = "4 Park Row", cityID = 1, countryID = 1, isDefault = true }, Con);
            // GetaddressByID is given the buyer's profile ID here, not an address ID, and returns
            // the address just stored for that profile.
            UserAddress address = facade.GetaddressByID(buyer, Con);
            Assert.Equal("4 Park Row", address.address);
            address.postalCode = "N1 1AA";
            facade.Updateaddress(address, Con);
            Assert.Equal("N1 1AA", facade.GetaddressByID(buyer, Con).postalCode);
            // Address types come from seeded lookup data, which is expected to include one named
            // Work.
            Assert.Contains(facade.GetaddressTypes(Con), t => t.addressTypeName == "Work");
            // An ID with no row gives null rather than an exception; the other -1 lookups below
            // expect the same.
            Assert.Null(facade.GetaddressByID(-1, Con));
        }

        [Fact]
        public void CouponIsFoundByCodeAndByProfile()
        {
            string code = Db.Unique("SAVE");
            int buyer = Db.NewUser(4).profileID, other = Db.NewUser(4).profileID;
            // The offer row is inserted with raw SQL, and RETURNING hands back its new offerID,
            // converted with Convert.ToInt32.
            int offer = Convert.ToInt32(SqlHelper.Scalar(Con, "INSERT INTO offers (couponCode, title, discount) VALUES (@code, 'Ten off', 10) RETURNING offerID", new { code }));
            SqlHelper.Execute(Con, "INSERT INTO user_offers (offerID, profileID) VALUES (@offer, @buyer)", new { offer, buyer });
            // AdminFacade matches the coupon code exactly: appending one character gives null.
            Assert.Equal(offer, new AdminFacade().CheckCouponExist(code, Con).offerID);
            Assert.Null(new AdminFacade().CheckCouponExist(code + "X", Con));
            // UserFacade checks the user_offers link instead, so the same offer gives null for a
            // profile it was never linked to.
            Assert.Equal(buyer, new UserFacade().CheckCouponExist(offer, buyer, Con).profileID);
            Assert.Null(new UserFacade().CheckCouponExist(offer, other, Con));
        }

        [Fact]
        public void SellerDealIsWrittenListedAndDeleted()
        {
            DealFacade facade = new DealFacade();
            int seller = Db.NewSeller();
            // InsertDeal returns the new dealID, which the item, gallery and lookups below all key
            // on.
            int id = facade.InsertDeal(new Deal { sellerID = seller, title = "Family box", price = 25m, categoryID = 2, isActive = true }, Con).Value;
            Assert.NotNull(facade.InsertDealItem(new DealItem { dealID = id, mealID = Db.NewMeal(seller), quantity = 2 }, Con));
            Deal deal = facade.GetDealByID(id, Con);
            deal.price = 22m;
            facade.UpdateDeal(deal, Con);
            facade.InsertGallery(new Gallery { dealID = id, image = "box.jpg" }, Con);
            Assert.Equal(22m, facade.GetDealByID(id, Con).price);
            // The seller was made for this test, so exactly one deal is expected.
            Assert.Equal(id, Assert.Single(facade.ListDealBySellerID(seller, Con)).dealID);
            Assert.Equal(2, Assert.Single(facade.ListDealItemsByDealID(id, Con)).quantity);
            Assert.Equal("box.jpg", Assert.Single(facade.ListGalleryByDealID(id, Con)).image);
            // Deleting succeeds with an item and a gallery image still attached; a second delete
            // of the same ID finds nothing and returns false.
            Assert.True(facade.DeleteDeal(id, Con));
            Assert.Null(facade.GetDealByID(id, Con));
            Assert.False(facade.DeleteDeal(id, Con));
        }

        [Fact]
        public void FrontEndDealsFilterPageAndCount()
        {
            DealFacade facade = new DealFacade();
            // The first argument of GetAllDeals and GetAllDealsCount is the country, which matches
            // this seller's country 2; country 1 returns nothing.
            int seller = Db.NewSeller(countryID: 2);
            string term = Db.Unique("Box");
            int cheap = facade.InsertDeal(new Deal { sellerID = seller, title = term + " small", price = 5m, deliveryTime = 15, categoryID = 1, isActive = true }, Con).Value;
            int middle = facade.InsertDeal(new Deal { sellerID = seller, title = term + " medium", price = 15m, deliveryTime = 30, categoryID = 2, isActive = true }, Con).Value;
            facade.InsertDeal(new Deal { sellerID = seller, title = term + " large", price = 30m, deliveryTime = 60, categoryID = 2, isActive = true }, Con);
            // Empty strings and a category of 0 apply no filter, so all three deals match the
            // unique term.
            Assert.Equal(3, facade.GetAllDeals(2, term, 1, 10, "", "", "", 0, Con).Count);
            Assert.Equal(3, facade.GetAllDealsCount(2, term, "", "", "", 0, Con));
            // The last two strings are a price range: 10 to 20 keeps only the 15 deal and drops
            // those at 5 and 30.
            Assert.Equal(middle, Assert.Single(facade.GetAllDeals(2, term, 1, 10, "", "10", "20", 0, Con)).dealID);
            // The first string filters on delivery time: with 20, only the 15-minute deal passes,
            // not those of 30 or 60.
            Assert.Equal(1, facade.GetAllDealsCount(2, term, "20", "", "", 0, Con));
            // The last number is the category: category 2 holds the medium and large deals.
            Assert.Equal(2, facade.GetAllDealsCount(2, term, "", "", "", 2, Con));
            // Page 2 with a page size of 2 over three matches leaves one row.
            Assert.Single(facade.GetAllDeals(2, term, 2, 2, "", "", "", 0, Con));
            Assert.Equal(0, facade.GetAllDealsCount(1, term, "", "", "", 0, Con));
            // The maximum covers every deal in the database, so only a lower bound of this test's
            // 30 is checked.
            Assert.True(facade.GetDealMaxPrice(Con) >= 30);

            // Marking middle after cheap clears cheap's flag, so GetTopDeal returns middle; the
            // flag lives on shared rows, which the one-at-a-time attribute in Db keeps other tests
            // from touching meanwhile.
            facade.ChangeAllDealoftheDay(cheap, Con);
            facade.ChangeAllDealoftheDay(middle, Con);
            Assert.Equal(middle, facade.GetTopDeal(Con).dealID);
            Assert.False(facade.GetDealByID(cheap, Con).isDealOfTheDay);
        }

        [Fact]
        public void CategoryAndStatusLookups()
        {
            LookupFacade facade = new LookupFacade();
            int seller = Db.NewSeller();
            // The meal is placed in category 2 and the deal below in category 3, so each
            // seller-scoped category list has exactly one entry.
            Db.NewMeal(seller, categoryID: 2);
            // The deal omits price and isActive, yet still counts for
            // ListCategoriesBySellerForDeal.
            new DealFacade().InsertDeal(new Deal { sellerID = seller, title = "Salad deal", categoryID = 3 }, Con);
            Assert.Contains(facade.ListFoodCategory(Con), c => c.foodCategoryName == "Halal");
            // The expected names rest on seeded lookup rows: food category 2 is Vegan, category 2
            // is Bakery and category 3 is Healthy.
            Assert.Equal("Vegan", facade.GetFoodCategoryByID(2, Con).foodCategoryName);
            Assert.Contains(facade.ListCategories(Con), c => c.categoryName == "Desserts");
            Assert.Equal("Bakery", Assert.Single(facade.ListCategoriesBySellerForMeal(seller, Con)).categoryName);
            Assert.Equal("Healthy", Assert.Single(facade.ListCategoriesBySellerForDeal(seller, Con)).categoryName);
            // Six order statuses are seeded, with ID 5 named Delivered.
            Assert.Equal(6, facade.OrderStatuses(Con).Count);
            Assert.Equal("Delivered", facade.GetOrderStatusByID(5, Con).statusName);
            Assert.Null(facade.GetOrderStatusByID(-1, Con));
        }

        [Fact]
        public void SellerMealIsWrittenWithGalleryAndDeleted()
        {
            MealFacade facade = new MealFacade();
            int seller = Db.NewSeller();
            // InsertMeal returns the new mealID used by the reads, gallery and deletes below.
            int id = facade.InsertMeal(new Entity.Meal { sellerID = seller, title = "Stew", price = 7m, isActive = true }, Con).Value;
            Entity.Meal meal = facade.GetMealByID(id, Con);
            meal.description = "Slow cooked";
            facade.UpdateMeal(meal, Con);
            Assert.Equal("Slow cooked", Assert.Single(facade.ListMealBySellerID(seller, Con)).description);
            facade.InsertGallery(new Gallery { mealID = id, image = "stew.jpg" }, Con);
            Gallery image = Assert.Single(facade.GetGalleryByMealID(id, Con));
            // Gallery rows are deleted by their own galleryID, which the single read supplies.
            Assert.True(facade.DeleteMealGalleryItem(image.galleryID, Con));
            Assert.Empty(facade.GetGalleryByMealID(id, Con));
            // As with deals, the second delete returns false once the row is gone.
            Assert.True(facade.DeleteMeal(id, Con));
            Assert.Null(facade.GetMealByID(id, Con));
            Assert.False(facade.DeleteMeal(id, Con));
        }

        [Fact]
        public void FrontEndMealsFilterPageCountAndRankPopular()
        {
            MealFacade facade = new MealFacade();
            // The meal queries take the same argument order as the deal ones: country, term, page,
            // page size, delivery limit, minimum price, maximum price, category.
            int seller = Db.NewSeller(countryID: 2), buyer = Db.NewUser(4).profileID;
            string term = Db.Unique("Soup");
            int cheap = facade.InsertMeal(new Entity.Meal { sellerID = seller, title = term + " cup", price = 4m, deliveryTime = 15, categoryID = 1, isActive = true }, Con).Value;
            int large = facade.InsertMeal(new Entity.Meal { sellerID = seller, title = term + " bowl", price = 12m, deliveryTime = 40, categoryID = 2, isActive = true }, Con).Value;
            Assert.Equal(2, facade.GetAllFoods(2, term, 1, 10, "", "", "", 0, Con).Count);
            // A minimum price of 10 keeps the 12 bowl and drops the 4 cup.
            Assert.Equal(large, Assert.Single(facade.GetAllFoods(2, term, 1, 10, "", "10", "", 0, Con)).mealID);
            // A delivery limit of 20 keeps the 15-minute cup and drops the 40-minute bowl.
            Assert.Equal(cheap, Assert.Single(facade.GetAllFoods(2, term, 1, 10, "20", "", "", 0, Con)).mealID);
            Assert.Equal(1, facade.GetAllFoodsCount(2, term, "", "", "", 2, Con));
            // Page 2 of size 1 over two matches returns the second one.
            Assert.Single(facade.GetAllFoods(2, term, 2, 1, "", "", "", 0, Con));
            Assert.Equal(0, facade.GetAllFoodsCount(1, term, "", "", "", 0, Con));
            Assert.True(facade.GetMealMaxPrice(Con) >= 12);

            // InsertOrder's result is not used here; the new buyer has only this order, so the
            // first BuyerOrders entry supplies its ID.
            new OrderFacade().InsertOrder(new Entity.Order { buyerID = buyer, sellerID = seller, statusID = 2 }, Con);
            int order = new OrderFacade().BuyerOrders(buyer, Con)[0].orderID;
            new OrderFacade().InsertOrderItem(new OrderItem { orderID = order, mealID = large, quantity = 1 }, Con);
            // One order item makes the bowl more popular than the cup, which has no orders but is
            // still listed, so the result reads bowl then cup.
            Assert.Equal(new[] { large, cheap }, facade.GetPopularFoods(2, term, Con).Select(m => m.mealID));
        }

        [Fact]
        public void NotificationsArePagedCountedAndMarkedRead()
        {
            NotificationFacade facade = new NotificationFacade();
            int profile = Db.NewUser(4).profileID;
            // Twelve notifications dated on days 1 to 12 of one month; ids[0] is the oldest and
            // ids[11] the newest.
            List<int> ids = Enumerable.Range(1, 12).Select(day => facade.InsertNotification(
                new Entity.Notification { receiverID = profile, title = "Day " + day, noticeDate = new DateTime(2026, 3, day) }, Con).Value).ToList();
            // Newest first: the third argument is an offset and the fourth a count, so offset 0
            // with count 2 gives the last two inserted.
            Assert.Equal(new[] { ids[11], ids[10] }, facade.Notifications(profile, Con, 0, 2).Select(n => n.notificationID));
            // Offset 11 over twelve rows leaves only the oldest, even though the count asks for
            // two.
            Assert.Equal(ids[0], Assert.Single(facade.Notifications(profile, Con, 11, 2)).notificationID);
            Assert.Equal(12, facade.NotificationsCount(profile, Con));
            // GetTopNotifications returns the ten newest in the same newest-first order.
            Assert.Equal(Enumerable.Reverse(ids).Take(10), facade.GetTopNotifications(profile, Con).Select(n => n.notificationID));
            Assert.True(facade.UpdateNotificationsStatus(ids[0], true, Con));
            Assert.True(facade.GetNotificationByID(ids[0], Con).isRead);
            // An unknown notification ID makes the update return false.
            Assert.False(facade.UpdateNotificationsStatus(-1, true, Con));
            Assert.Null(facade.GetNotificationByID(-1, Con));
        }

        [Fact]
        public void OrderAndItemsAreWrittenAndRead()
        {
            OrderFacade facade = new OrderFacade();
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID, other = Db.NewUser(4).profileID;
            // The caller supplies the order number, here one past the last number in use.
            int number = facade.GetLastOrderNumber(Con) + 1;
            facade.InsertOrder(new Entity.Order { orderNumber = number, buyerID = other, sellerID = seller, statusID = 2, totalPrice = 9m }, Con);
            // Other is a fresh profile, so its single order is the one just inserted; the order is
            // then moved to buyer.
            int id = Assert.Single(facade.BuyerOrders(other, Con)).orderID;
            facade.UpdateBuyerIDInOrder(id, buyer, Con);
            facade.UpdateDeliveryAddressInOrder(id, "8 Canal Street", Con);
            Entity.Order order = facade.GetOrderByID(id, Con);
            Assert.Equal(buyer, order.buyerID);
            Assert.Equal("8 Canal Street", order.deliveryAddress);
            // statusName is filled with the name of status 2, Placed, alongside the stored
            // statusID.
            Assert.Equal("Placed", order.statusName);
            order.comment = "No onions";
            facade.UpdateOrder(order, Con);
            Assert.Equal("No onions", Assert.Single(facade.BuyerOrders(buyer, Con)).comment);
            // Only a lower bound is checked, since GetLastOrderNumber also follows
            // UpdateOrderNumberStatus, as the next test shows.
            Assert.True(facade.GetLastOrderNumber(Con) >= number);

            facade.InsertOrderItem(new OrderItem { orderID = id, mealID = Db.NewMeal(seller), quantity = 1, price = 9m }, Con);
            OrderItem item = Assert.Single(facade.GetOrderItemsByOrderID(id, Con));
            item.quantity = 4;
            facade.UpdateOrderItem(item, Con);
            Assert.Equal(4, Assert.Single(facade.GetOrderItemsByOrderID(id, Con)).quantity);
            // DeleteOrderItems is given the single item's orderItemID here, leaving the order with
            // no items.
            facade.DeleteOrderItems(item.orderItemID, Con);
            Assert.Empty(facade.GetOrderItemsByOrderID(id, Con));
            Assert.Null(facade.GetOrderByID(-1, Con));
        }

        [Fact]
        public void SellerOrdersFilterByDateLeaveBasketsOutAndPage()
        {
            OrderFacade facade = new OrderFacade();
            int seller = Db.NewSeller(), buyer = Db.NewUser(4, countryID: 2).profileID;
            // Three orders: status 2 today, status 3 ten days ago and status 1 today.
            facade.InsertOrder(new Entity.Order { buyerID = buyer, sellerID = seller, statusID = 2, orderDate = DateTime.Now }, Con);
            facade.InsertOrder(new Entity.Order { buyerID = buyer, sellerID = seller, statusID = 3, orderDate = DateTime.Now.AddDays(-10) }, Con);
            facade.InsertOrder(new Entity.Order { buyerID = buyer, sellerID = seller, statusID = 1, orderDate = DateTime.Now }, Con);
            // SellerOrdersCount takes the status, then after the connection a date filter; 0 for
            // both applies neither, yet the status-1 order is not counted, giving 2.
            Assert.Equal(2, facade.SellerOrdersCount(seller, 0, Con, 0));
            // Date filter 3 still includes the ten-day-old order.
            Assert.Equal(2, facade.SellerOrdersCount(seller, 0, Con, 3));
            // Status 2 with date filter 2, or 1 below, finds only today's status-2 order.
            Assert.Equal(1, facade.SellerOrdersCount(seller, 2, Con, 2));
            Assert.Equal(1, facade.SellerOrdersCount(seller, 2, Con, 1));
            // Asking for status 1 directly still gives 0.
            Assert.Equal(0, facade.SellerOrdersCount(seller, 1, Con, 0));
            // Page 1 of size 1 holds the status-3 order, so it is listed ahead of the status-2
            // one.
            Assert.Equal(3, Assert.Single(facade.SellerOrders(seller, 0, Con, 1, 1, 0)).statusID);
        }

        [Fact]
        public async Task OrderStatusHistoryAndOrderNumbers()
        {
            OrderFacade facade = new OrderFacade();
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID, admin = Db.NewUser(1).profileID;
            facade.InsertOrder(new Entity.Order { buyerID = buyer, sellerID = seller, statusID = 1 }, Con);
            int order = Assert.Single(facade.BuyerOrders(buyer, Con)).orderID;
            // InsertOrderStatus adds a history row, returns its ID and also sets the order's
            // statusID to 2.
            int history = facade.InsertOrderStatus(order, 2, admin, Con).Value;
            Assert.Equal(2, facade.GetOrderByID(order, Con).statusID);
            // UpdatExistingOrderStatus changes the order's status; the history check below shows
            // it adds no history row.
            Assert.True(facade.UpdatExistingOrderStatus(order, 3, Con));
            // UpdateOrderStatus edits the history row by its ID, turning its 2 into 4, and the
            // order's status follows.
            Assert.True(facade.UpdateOrderStatus(history, 4, admin, Con));
            Assert.Equal(4, facade.GetOrderByID(order, Con).statusID);
            // UpdateOrderStatusByOrderID sets the order to 5 and appends a history row, so the
            // history reads 4 then 5.
            Assert.True(facade.UpdateOrderStatusByOrderID(order, 5, admin, Con));
            Assert.Equal(5, facade.GetOrderByID(order, Con).statusID);
            Assert.Equal(new[] { 4, 5 }, (await Order.GetOrderDetail(order)).StatusHistory.Select(s => s.statusID));
            // Each of these updates returns false when the ID matches no row.
            Assert.False(facade.UpdateOrderStatusByOrderID(-1, 5, admin, Con));
            Assert.False(facade.UpdatExistingOrderStatus(-1, 5, Con));
            Assert.False(facade.UpdateOrderStatus(-1, 5, admin, Con));

            // If the last number is 41, passing 42 with false makes GetLastOrderNumber report 42,
            // and passing true for 42 brings it back to 41.
            int number = facade.GetLastOrderNumber(Con) + 1;
            Assert.True(facade.UpdateOrderNumberStatus(number, false, Con));
            Assert.Equal(number, facade.GetLastOrderNumber(Con));
            Assert.True(facade.UpdateOrderNumberStatus(number, true, Con));
            Assert.Equal(number - 1, facade.GetLastOrderNumber(Con));
        }

        [Fact]
        public void PackagesAreWrittenFilteredPagedAndDeleted()
        {
            PackageFacade facade = new PackageFacade();
            int seller = Db.NewSeller();
            string term = Db.Unique("Plan");
            // Two packages of types 1 and 2, priced 50 and 180, share one unique term.
            int weekly = facade.InsertPackage(new Package { sellerID = seller, packageType = 1, title = term + " weekly", price = 50m, weeks = 2, isActive = true }, Con).Value;
            int monthly = facade.InsertPackage(new Package { sellerID = seller, packageType = 2, title = term + " monthly", price = 180m, isActive = true }, Con).Value;
            Package package = facade.GetPackageByID(weekly, Con);
            package.description = "Two weeks of lunches";
            facade.UpdatePackage(package, Con);
            Assert.Equal("Two weeks of lunches", facade.GetPackageByID(weekly, Con).description);
            // With empty strings and type 0, both packages match the term.
            Assert.Equal(2, facade.PackageList(term, "", "", 0, 0, 10, Con).Count);
            // A minimum price of 100 keeps the 180 package and drops the 50 one.
            Assert.Equal(monthly, Assert.Single(facade.PackageList(term, "100", "", 0, 0, 10, Con)).packageID);
            // Package type 1 counts only the weekly package.
            Assert.Equal(1, facade.PackageListCount(term, "", "", 1, Con));
            // The optional last argument limits the list to one seller; a new seller has no
            // packages.
            Assert.Empty(facade.PackageList(term, "", "", 0, 0, 10, Con, Db.NewSeller()));
            // Page 1 of size 1 over this seller's two packages returns one.
            Assert.Single(facade.Packages(seller, Con, 1, 1));
            Assert.Equal(2, facade.PackagesCount(seller, Con));
            Assert.Equal(2, facade.ListPackageBySellerID(seller, Con).Count);

            // InsertPackageDetail returns the detail ID used by the update.
            int detail = facade.InsertPackageDetail(new PackageDetail { packageID = weekly, week = 2, day = 1, description = "Soup" }, Con).Value;
            facade.InsertPackageDetail(new PackageDetail { packageID = weekly, week = 1, day = 1, description = "Pasta" }, Con);
            // The update rewrites the week-2 row, turning Soup on day 1 into Stew on day 3.
            facade.UpdatePackageDetail(new PackageDetail { packageDetailID = detail, packageID = weekly, week = 2, day = 3, description = "Stew" }, Con);
            // The list puts week 1's Pasta before week 2's Stew, though Pasta was inserted second.
            Assert.Equal(new[] { "Pasta", "Stew" }, facade.ListPackageDetailByPackageID(weekly, Con).Select(d => d.description));
            // The overload with a week returns only that week's rows.
            Assert.Equal(3, Assert.Single(facade.ListPackageDetailByPackageID(weekly, 2, Con)).day);
            // The package is deleted with its two details still present.
            Assert.True(facade.DeletePackage(weekly, Con));
            Assert.Null(facade.GetPackageByID(weekly, Con));
        }

        [Fact]
        public void PackageSubscriptionIsWrittenAndLinkedToAProfile()
        {
            PackageFacade facade = new PackageFacade();
            int package = facade.InsertPackage(new Package { sellerID = Db.NewSeller(), title = "Lunch plan", price = 40m }, Con).Value;
            int buyer = Db.NewUser(4).profileID;
            // The subscription is inserted without a profile; UpdatePackageSubscriptionProfileID
            // links it afterwards.
            int id = facade.InsertPackageSubscription(new PackageSubscription { packageID = package, price = 40m, isActive = true }, Con).Value;
            facade.UpdatePackageSubscription(new PackageSubscription { packageSubscriptionID = id, packageID = package, price = 35m, isActive = true }, Con);
            facade.UpdatePackageSubscriptionProfileID(id, buyer, Con);
            // Read straight from package_subscriptions with raw SQL to check both the price update
            // and the link.
            PackageSubscription read = SqlHelper.Single<PackageSubscription>(Con, "SELECT * FROM package_subscriptions WHERE packageSubscriptionID = @id", new { id });
            Assert.Equal(35m, read.price);
            Assert.Equal(buyer, read.profileID);
        }

        [Fact]
        public void SellersAreWrittenReadFilteredAndCounted()
        {
            SellerFacade facade = new SellerFacade();
            string term = Db.Unique("Grill");
            // Seller rows are keyed by an existing user's profileID, so the users are made first,
            // both in country 2.
            int fast = Db.NewUser(3, countryID: 2).profileID, slow = Db.NewUser(3, countryID: 2).profileID;
            facade.InsertSeller(new Entity.Seller { sellerID = fast, businessName = term + " fast", deliveryTime = 20, categoryID = 1 }, Con);
            facade.InsertSeller(new Entity.Seller { sellerID = slow, businessName = term + " slow", deliveryTime = 60, categoryID = 2 }, Con);
            Entity.Seller seller = facade.GetSellerByID(slow, Con);
            seller.businessDescription = "Charcoal";
            facade.UpdateSeller(seller, Con);
            Assert.Equal("Charcoal", facade.GetSellerByID(slow, Con).businessDescription);
            Assert.Equal(2, facade.GetAllSellers(2, term, 1, 10, "", 0, Con).Count);
            // The string after the page size is a delivery limit: 30 keeps the 20-minute seller
            // and drops the 60-minute one.
            Assert.Equal(fast, Assert.Single(facade.GetAllSellers(2, term, 1, 10, "30", 0, Con)).sellerID);
            // The last number is the category; only the slow seller is in category 2.
            Assert.Equal(1, facade.GetAllSellersCount(2, term, "", 2, Con));
            Assert.Single(facade.GetAllSellers(2, term, 2, 1, "", 0, Con));
            Assert.Equal(0, facade.GetAllSellersCount(1, term, "", 0, Con));
            // GetPopularSeller lists both new sellers, though no orders were placed with either.
            Assert.Equal(2, facade.GetPopularSeller(2, term, Con).Count);
            Assert.Null(facade.GetSellerByID(-1, Con));
        }

        [Fact]
        public void UsersAreWrittenAndSignIn()
        {
            UserFacade facade = new UserFacade();
            // The password set at creation is pw, which the sign-in checks below use.
            User user = Db.NewUser(4, "pw");
            user.phone = "0123";
            facade.UpdateUser(user, Con);
            facade.UpdateProfilePic(user.profileID, "me.png", Con);
            User read = facade.GetUserByID(user.profileID, Con);
            Assert.Equal("0123", read.phone);
            Assert.Equal("me.png", read.profilePic);
            // Login looks up by email alone, while CheckCustomLogin also needs the matching
            // password.
            Assert.Equal(user.profileID, facade.Login(user.email, Con).profileID);
            Assert.Equal(user.profileID, facade.CheckCustomLogin(user.email, "pw", Con).profileID);
            Assert.Null(facade.CheckCustomLogin(user.email, "wrong", Con));
            // UpdatePassword needs the current password: with a wrong one it returns false, and pw
            // still works for the next call.
            Assert.False(facade.UpdatePassword(user.profileID, "wrong", "new", Con));
            Assert.True(facade.UpdatePassword(user.profileID, "pw", "new", Con));
            Assert.NotNull(facade.CheckCustomLogin(user.email, "new", Con));

            Assert.Null(facade.CheckGoogleLogin(user.email, Con));
            // The link is inserted with raw SQL, taking profileID and email as parameters from the
            // user object.
            SqlHelper.Execute(Con, "INSERT INTO google_logins (profileID, email) VALUES (@profileID, @email)", user);
            Assert.Equal(user.profileID, facade.CheckGoogleLogin(user.email, Con).profileID);
            Assert.Null(facade.CheckFacebookLogin(user.email, Con));
            SqlHelper.Execute(Con, "INSERT INTO facebook_logins (profileID, email) VALUES (@profileID, @email)", user);
            Assert.Equal(user.profileID, facade.CheckFacebookLogin(user.email, Con).profileID);
            Assert.Null(facade.GetUserByEmail(Db.Unique("nobody"), Con));
        }

        [Fact]
        public async Task RolesNewsletterAndContactUs()
        {
            UserFacade facade = new UserFacade();
            string role = Db.Unique("Courier");
            // InsertUserRole's result is not used; the role's ID is found by its unique name
            // through Lookup.GetUserRoles.
            facade.InsertUserRole(new UserRole { roleName = role, isActive = true }, Con);
            UserRole inserted = (await Lookup.GetUserRoles()).Single(r => r.roleName == role);
            inserted.roleName += " lead";
            facade.UpdateRole(inserted, Con);
            // The same roleID now carries the new name, so UpdateRole changed the row in place.
            Assert.Contains(await Lookup.GetUserRoles(), r => r.roleID == inserted.roleID && r.roleName == role + " lead");

            string email = Db.Unique("news") + "@test.example";
            // Null until the email is subscribed.
            Assert.Null(facade.CheckSubscriptionEmail(email, Con));
            facade.InsertSubscriptionEmail(new SubscriptionEmail { email = email, isActive = true }, Con);
            Assert.Equal(email, facade.CheckSubscriptionEmail(email, Con).email);

            facade.InsertContactUs(new ContactUs { name = "Ann", email = email, subject = "Hello", message = "Question", contactUsTypeID = 1, contactUsStatusID = 1 }, Con);
            // Read straight from contact_us by the unique email to check the stored message.
            Assert.Equal("Question", SqlHelper.Single<ContactUs>(Con, "SELECT * FROM contact_us WHERE email = @email", new { email }).message);
        }
    }
}

/*
 * Runs the async ServiceLink calls end to end against the database and checks what they return. It
 * covers sign-in, lookups, meals, notices, orders and baskets, sellers, the activity log,
 * sub-categories and favourites. Each fact first sets up its own rows through Db calls, through
 * the facades over Db.Con or through raw SQL via SqlHelper.Execute. It then calls ServiceLink and
 * asserts on the entities it gets back. The asserts fix the contract callers rely on: a row that
 * is not found comes back as an entity whose id is 0 rather than null, and a write that touches
 * nothing returns the string "0".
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
    /// <summary>The async calls of ServiceLink over Repository.</summary>
    public class AsyncJobTests
    {
        /// <summary>
        /// Builds the sign-in request from the user's email. The password is passed separately so a
        /// fact can try a wrong one, or null for the social sign-ins through LoginClient.
        /// </summary>
        private static LoginRequestModel Credentials(User user, string password) => new LoginRequestModel { email = user.email, password = password };

        [Fact]
        public async Task StaffSignsInAndChangesAndRecoversPassword()
        {
            User staff = Db.NewUser(2, "pw1");
            // A successful sign-in returns the user's profile, and ChangePassword and
            // RecoverPassword return 1 on success. After each change only the new password signs
            // in, so the order pw1, pw2, pw3 matters.
            Assert.Equal(staff.profileID, (await Login.LoginMethod(Credentials(staff, "pw1"))).profileID);
            Assert.Equal(1, await Login.ChangePassword(new ChangePasswordModel { profileID = staff.profileID, oldPassword = "pw1", newPassword = "pw2" }));
            Assert.Equal(staff.lastName, (await Login.LoginMethod(Credentials(staff, "pw2"))).lastName);
            Assert.Equal(1, await Login.RecoverPassword(staff.profileID, "pw3"));
            Assert.Equal(staff.profileID, (await Login.LoginMethod(Credentials(staff, "pw3"))).profileID);
        }

        [Fact]
        public async Task StaffSignInRefusesWrongPasswordAndClients()
        {
            User staff = Db.NewUser(2, "pw1");
            // Failure shows as a profile with id 0 rather than null or an exception, and as 0 from
            // ChangePassword when oldPassword does not match.
            Assert.Equal(0, (await Login.LoginMethod(Credentials(staff, "wrong"))).profileID);
            Assert.Equal(0, await Login.ChangePassword(new ChangePasswordModel { profileID = staff.profileID, oldPassword = "wrong", newPassword = "x" }));
            // A role-4 user, a client by this fact's name, is refused by LoginMethod even with its
            // right password; LoginClient is the path for those users.
            Assert.Equal(0, (await Login.LoginMethod(Credentials(Db.NewUser(4, "pw1"), "pw1"))).profileID);
            // No profile has id -1, so RecoverPassword updates nothing and returns 0.
            Assert.Equal(0, await Login.RecoverPassword(-1, "x"));
        }

        [Fact]
        public async Task ClientSignsInByPasswordGoogleAndFacebook()
        {
            User buyer = Db.NewUser(4, "pw");
            Assert.Equal(buyer.profileID, (await Login.LoginClient(Credentials(buyer, "pw"), false, false, null)).profileID);
            // The social sign-ins need rows in google_logins and facebook_logins that tie the
            // profile and email to an app id. Both rows are inserted in one Execute call, taking
            // the buyer's profileID and email as parameters.
            SqlHelper.Execute(Db.Con, "INSERT INTO google_logins (profileID, email, appID) VALUES (@profileID, @email, 'g-app');" +
                "INSERT INTO facebook_logins (profileID, email, appID) VALUES (@profileID, @email, 'f-app')", buyer);
            // The two flags pick Google or Facebook, and the password is null: the profile is
            // found by email and app id alone.
            Assert.Equal(buyer.profileID, (await Login.LoginClient(Credentials(buyer, null), true, false, "g-app")).profileID);
            Assert.Equal(buyer.profileID, (await Login.LoginClient(Credentials(buyer, null), false, true, "f-app")).profileID);
            // CheckEmailExist returns 1 for a known email; the matching refusal fact expects 0 for
            // an unknown one.
            Assert.Equal(1, await Login.CheckEmailExist(buyer.email));
            Assert.Equal(buyer.lastName, (await Login.GetUserByEMail(buyer.email)).lastName);
        }

        [Fact]
        public async Task ClientSignInRefusesWrongPasswordAppIDAndStaff()
        {
            User buyer = Db.NewUser(4, "pw");
            SqlHelper.Execute(Db.Con, "INSERT INTO google_logins (profileID, email, appID) VALUES (@profileID, @email, 'g-app')", buyer);
            Assert.Equal(0, (await Login.LoginClient(Credentials(buyer, "wrong"), false, false, null)).profileID);
            // An app id other than the one stored in google_logins is refused.
            Assert.Equal(0, (await Login.LoginClient(Credentials(buyer, null), true, false, "other-app")).profileID);
            // The Facebook flag with the Google app id fails because this fact inserts no
            // facebook_logins row.
            Assert.Equal(0, (await Login.LoginClient(Credentials(buyer, null), false, true, "g-app")).profileID);
            // A role-1 user is refused by LoginClient, the mirror of LoginMethod refusing clients.
            Assert.Equal(0, (await Login.LoginClient(Credentials(Db.NewUser(1, "pw"), "pw"), false, false, null)).profileID);
            Assert.Equal(0, await Login.CheckEmailExist(Db.Unique("nobody") + "@test.example"));
            // An unknown email gives a profile with id 0, not null.
            Assert.Equal(0, (await Login.GetUserByEMail(Db.Unique("nobody") + "@test.example")).profileID);
        }

        [Fact]
        public async Task EveryLookupListsItsRows()
        {
            // Most asserts below check a named row that the database is expected to hold already.
            // The seller, buyer and sub-category made here show that those three lists read live
            // rows, not a fixed set.
            int seller = Db.NewSeller();
            User buyer = Db.NewUser(4);
            // AddEditSubCategory returns the new id as text, hence int.Parse; a subCategoryID of 0
            // takes the insert branch.
            int sub = int.Parse(await SubCategory.AddEditSubCategory(new Entity.SubCategory { categoryID = 1, subCategoryName = Db.Unique("Sub") }));
            Assert.Contains(await Lookup.GetAddressTypes(), r => r.addressTypeName == "Home");
            Assert.Contains(await Lookup.GetCities(), r => r.cityName == "London");
            Assert.Contains(await Lookup.GetCountries(), r => r.countryName == "United Kingdom");
            Assert.Contains(await Lookup.GetGenders(), r => r.genderName == "Female");
            Assert.Contains(await Lookup.GetMaritalStatus(), r => r.maritalStatusName == "Single");
            Assert.Contains(await Lookup.GetProfileTitles(), r => r.titleName == "Dr");
            Assert.Contains(await Lookup.GetRegistrationStatus(), r => r.statusName == "Approved");
            Assert.Contains(await Lookup.GetUserRoles(), r => r.roleName == "Seller");
            Assert.Contains(await Lookup.GetUserFilters(), r => r.filterName == "Active");
            Assert.Contains(await Lookup.GetAllCategories(), r => r.categoryName == "Bakery");
            Assert.Contains(await Lookup.GetAllSubCategories(), r => r.subCategoryID == sub);
            Assert.Contains(await Lookup.GetAllSellers(), r => r.sellerID == seller);
            Assert.Contains(await Lookup.GetAllMealTypes(), r => r.mealTypeName == "Lunch");
            Assert.Contains(await Lookup.GetAllRatings(), r => r.ratingValue == 5);
            Assert.Contains(await Lookup.GetAllOrderStatus(), r => r.statusName == "Delivered");
            Assert.Contains(await Lookup.GetAllBuyers(), r => r.profileID == buyer.profileID);
            Assert.Contains(await Lookup.GetAllContactUsStatus(), r => r.statusName == "Closed");
            Assert.Contains(await Lookup.GetAllContactUsType(), r => r.typeName == "Feedback");
            Assert.Contains(await Lookup.GetAllCurrencies(), r => r.currencyCode == "EUR");
            Assert.Contains(await Lookup.GetAllDistanceUnit(), r => r.unitName == "Mile");
            Assert.Contains(await Lookup.GetAllNoitificationGroups(), r => r.groupName == "Sellers");
            Assert.Contains(await Lookup.GetAllNotificationType(), r => r.typeName == "Order");
        }

        [Fact]
        public async Task MealIsAddedEditedReadMarkedAndDeleted()
        {
            int seller = Db.NewSeller();
            int sub = int.Parse(await SubCategory.AddEditSubCategory(new Entity.SubCategory { categoryID = 1, subCategoryName = Db.Unique("Sub") }));
            // Add-ons hang off the sub-category, not the meal, so the meal gets this add-on
            // through its subCategoryID. The price 1.5 must come back as 1.5m.
            SqlHelper.Execute(Db.Con, "INSERT INTO add_ons (subCategoryID, addOnName, price) VALUES (@sub, 'Extra cheese', 1.5)", new { sub });
            // One meal type, id 2, which the read below expects to be named Lunch.
            Entity.Meal meal = new Entity.Meal { sellerID = seller, title = Db.Unique("Curry"), price = 9.5m, categoryID = 1, subCategoryID = sub, isActive = true,
                MealTypesList = new List<MealItemTypes> { new MealItemTypes { mealTypeID = 2 } } };
            // The first call inserts because mealID is 0. Once the id is set, the same call
            // updates and returns that same id as text.
            meal.mealID = int.Parse(await Meal.AddEditMeal(meal));
            meal.title += " edited";
            Assert.Equal(meal.mealID.ToString(), await Meal.AddEditMeal(meal));
            // The gallery image is inserted through the synchronous MealFacade on Db.Con;
            // GetMealByID must then return it in galleryItemList.
            new MealFacade().InsertGallery(new Gallery { mealID = meal.mealID, image = "a.jpg" }, Db.Con);

            Entity.Meal read = await Meal.GetMealByID(meal.mealID);
            Assert.Equal(meal.title, read.title);
            // GetMealByID fills MealTypesList with type names, plus galleryItemList and AddOnList;
            // Assert.Single also proves none of them holds duplicates.
            Assert.Equal("Lunch", Assert.Single(read.MealTypesList).mealTypeName);
            Assert.Equal("a.jpg", Assert.Single(read.galleryItemList).image);
            Assert.Equal("Extra cheese", Assert.Single(read.AddOnList).addOnName);
            Assert.Equal(1.5m, Assert.Single(await Meal.GetAllAddOns(sub)).price);
            // A search by this fact's title must find exactly this one meal.
            Assert.Equal(meal.mealID, Assert.Single(await Meal.GetAllMeals(new MealSearchModel { searchText = meal.title })).mealID);

            meal.isActive = false;
            meal.isFeatured = true;
            // Each flag has its own call and must change only its own column. So the read below
            // sees isActive false, isFeatured true and isSpeciality still false.
            await Meal.MarkMealActive(meal);
            await Meal.MarkMealFeatured(meal);
            // GetAllSellerMeals still lists the seller's inactive meals.
            Entity.Meal marked = Assert.Single(await Meal.GetAllSellerMeals(new MealSearchModel { sellerID = seller }));
            Assert.False(marked.isActive);
            Assert.True(marked.isFeatured);
            Assert.False(marked.isSpeciality);
            meal.isSpeciality = true;
            await Meal.MarkMealSpeciality(meal);
            Assert.True((await Meal.GetMealByID(meal.mealID)).isSpeciality);
            // After DeleteMeal the seller's list is empty and GetMealByID gives an entity with
            // mealID 0.
            await Meal.DeleteMeal(meal);
            Assert.Empty(await Meal.GetAllSellerMeals(new MealSearchModel { sellerID = seller }));
            Assert.Equal(0, (await Meal.GetMealByID(meal.mealID)).mealID);
        }

        [Fact]
        public async Task MealListsFilterAndPage()
        {
            int seller = Db.NewSeller();
            // Three meals, two in category 1 and one in category 2; the category filter must leave
            // only the third.
            int first = Db.NewMeal(seller, categoryID: 1), second = Db.NewMeal(seller, categoryID: 1), third = Db.NewMeal(seller, categoryID: 2);
            Assert.Equal(new[] { third }, (await Meal.GetAllSellerMeals(new MealSearchModel { sellerID = seller, categoryID = 2 })).Select(m => m.mealID));
            // Pages are numbered from 1, so with PageSize 2 the three meals split 2 and 1 and each
            // meal appears once. The ids are compared sorted because the order within pages is not
            // checked.
            List<Entity.Meal> page1 = await Meal.GetAllMeals(new MealSearchModel { sellerID = seller, PageIndex = 1, PageSize = 2 });
            List<Entity.Meal> page2 = await Meal.GetAllMeals(new MealSearchModel { sellerID = seller, PageIndex = 2, PageSize = 2 });
            Assert.Equal(2, page1.Count);
            Assert.Equal(new[] { first, second, third }.OrderBy(i => i), page1.Concat(page2).Select(m => m.mealID).OrderBy(i => i));
            // None of this seller's meals is expected in country 2, and no sub-category has id -1,
            // so both lists come back empty, not null.
            Assert.Empty(await Meal.GetAllMeals(new MealSearchModel { sellerID = seller, countryID = 2 }));
            Assert.Empty(await Meal.GetAllAddOns(-1));
        }

        [Fact]
        public async Task AdminNoticeIsAddedEditedMarkedAndDeleted()
        {
            // noticeDate is a fixed day so that noticeDateTicks can be checked against it exactly.
            Entity.Notification note = new Entity.Notification { title = Db.Unique("Notice"), notice = "Closed on Monday", noticeDate = new DateTime(2026, 1, 2), isActive = true };
            note.notificationID = int.Parse(await Notification.AddEditNotification(note));
            note.notice = "Open on Monday";
            // As with the other AddEdit calls, notificationID 0 inserts and a set id updates,
            // returning the id as text.
            Assert.Equal(note.notificationID.ToString(), await Notification.AddEditNotification(note));
            Entity.Notification read = await Notification.GetAdminNotifications(note.notificationID);
            Assert.Equal("Open on Monday", read.notice);
            // The read also gives the date as ticks, which must equal the ticks of the date
            // written.
            Assert.Equal(new DateTime(2026, 1, 2).Ticks, read.noticeDateTicks);
            Assert.Equal(note.notificationID, Assert.Single(await Notification.GetAllNotification(new NoticeSearchModel { searchText = note.title })).notificationID);
            note.isActive = false;
            await Notification.MarkNoitceActive(note);
            Assert.False((await Notification.GetAdminNotifications(note.notificationID)).isActive);
            // A deleted notice leaves the search empty and reads back with notificationID 0.
            await Notification.DeleteAdminNotice(note);
            Assert.Empty(await Notification.GetAllNotification(new NoticeSearchModel { searchText = note.title }));
            Assert.Equal(0, (await Notification.GetAdminNotifications(note.notificationID)).notificationID);
        }

        [Fact]
        public async Task OrderNoticeReachesOnlyItsSideAndIsMarkedRead()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID;
            // The first notice goes from buyer to seller with the flag true, and the second from
            // seller to buyer with false. Only the seller sees the first and only the buyer sees
            // the second.
            int id = int.Parse(await Notification.AddOrderNotification("New order", "Order placed", buyer, seller, DateTime.Now, true));
            await Notification.AddOrderNotification("Dispatched", "On its way", seller, buyer, DateTime.Now, false);
            Assert.Equal(id, Assert.Single(await Notification.GetSellerTopNotice(seller)).notificationID);
            // Asking the buyer side with the seller's id finds nothing.
            Assert.Empty(await Notification.GetBuyerTopNotice(seller));
            Assert.Equal("On its way", Assert.Single(await Notification.GetAllBuyerNotifications(new NoticeSearchModel(), buyer)).notice);
            // With false the call returns "0" and marks nothing. With true, the flag this notice
            // was added with, it returns the notice's id.
            Assert.Equal("0", await Notification.MarkNoitceRead(id, false));
            Assert.Equal(id.ToString(), await Notification.MarkNoitceRead(id, true));
            // searchText matches within the notice text, so "placed" finds "Order placed", now
            // with isRead set.
            Assert.True(Assert.Single(await Notification.GetAllSellerNotifications(new NoticeSearchModel { searchText = "placed" }, seller)).isRead);
            Assert.Empty(await Notification.GetAllSellerNotifications(new NoticeSearchModel { searchText = "nothing like it" }, seller));
        }

        /// <summary>
        /// Every order costs 20 and is due a day after orderDate. Items are optional, so an order
        /// may have none.
        /// </summary>
        private static Entity.Order NewOrder(int buyer, int seller, int statusID, DateTime orderDate, params OrderItem[] items) =>
            new Entity.Order { buyerID = buyer, sellerID = seller, statusID = statusID, orderDate = orderDate, deliveryDate = orderDate.AddDays(1), totalPrice = 20m, Items = items.ToList() };

        /// <summary>
        /// Each item is 2 at 10 for a total of 20, with any add-ons given.
        /// </summary>
        private static OrderItem NewItem(int meal, params AddOnsOptions[] addOns) =>
            new OrderItem { mealID = meal, quantity = 2, price = 10m, totalPrice = 20m, addOns = addOns.ToList() };

        [Fact]
        public async Task OrderStatusChangeShowsInDetailAndLists()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID;
            // The order is added at status 2 and then changed to 3. Status 3 must read back as
            // Accepted and be the last entry of StatusHistory.
            int id = int.Parse(await Order.AddEditOrder(NewOrder(buyer, seller, 2, DateTime.Today, NewItem(Db.NewMeal(seller)))));
            await Order.UpdateOrderStatus(id, 3, DateTime.Now);
            Entity.Order detail = await Order.GetOrderDetail(id);
            Assert.Equal(3, detail.statusID);
            Assert.Equal("Accepted", detail.StatusHistory.Last().statusName);
            Assert.Equal(2, Assert.Single(detail.Items).quantity);
            // The same order appears in the buyer's GetAllOrders and in the seller's
            // GetAllClientOrders.
            Assert.Equal(id, Assert.Single(await Order.GetAllOrders(new OrderSearchModel { buyerID = buyer })).orderID);
            Assert.Equal(id, Assert.Single(await Order.GetAllClientOrders(new OrderSearchModel { sellerID = seller })).orderID);
        }

        [Fact]
        public async Task OrderListsLeaveBasketsOutAndFilterByStatus()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID;
            // Orders are added with status 1, 2 and 5, and GetAllOrders for the seller returns two
            // of them. By this fact's name, the status-1 order is the basket that is left out.
            await Order.AddEditOrder(NewOrder(buyer, seller, 1, DateTime.Today));
            int placed = int.Parse(await Order.AddEditOrder(NewOrder(buyer, seller, 2, DateTime.Today)));
            await Order.AddEditOrder(NewOrder(buyer, seller, 5, DateTime.Today));
            Assert.Equal(2, (await Order.GetAllOrders(new OrderSearchModel { sellerID = seller })).Count);
            // statusID 2 narrows the list to the order kept in placed.
            Assert.Equal(placed, Assert.Single(await Order.GetAllOrders(new OrderSearchModel { sellerID = seller, statusID = 2 })).orderID);
            // PageIndex 2 with PageSize 1 gives a row only if the buyer's history holds at least
            // two orders.
            Assert.Single(await Order.GetBuyerOrderHistory(new OrderSearchModel { buyerID = buyer, PageIndex = 2, PageSize = 1 }));
            // A fromDate of tomorrow excludes all three orders made today.
            Assert.Empty(await Order.GetSellerOrderHistory(new OrderSearchModel { sellerID = seller, fromDate = DateTime.Today.AddDays(1) }));
        }

        [Fact]
        public async Task BasketIsFilledCheckedOutAndEmptied()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID, stranger = Db.NewUser(4).profileID;
            // A fixed day keeps the basket lookups by date stable; the order is placed at noon of
            // that day.
            DateTime day = new DateTime(2026, 5, 4);
            // A status-1 order with one item carrying one add-on, Raita at 1.
            int id = int.Parse(await Order.AddEditOrder(NewOrder(buyer, seller, 1, day.AddHours(12), NewItem(Db.NewMeal(seller), new AddOnsOptions { addOnName = "Raita", price = 1m }))));
            // The basket is found by seller, buyer and day, and at checkout by buyer and day, with
            // the item's add-ons nested inside.
            Assert.Equal(id, Assert.Single(await Order.GetBuyerIncompleteOrder(seller, buyer, day)).orderID);
            OrderItem item = Assert.Single(Assert.Single(await Order.GetBuyerCheckOutOrders(buyer, day)).Items);
            Assert.Equal("Raita", Assert.Single(item.addOns).addOnName);

            // Quantity and prices are passed as text: quantity 3, price "10" and total "30", which
            // reads back as 30m.
            await Order.changeItemQuantity(item.orderItemID, "10", "30", 3);
            // Only orderID is set on the list entry. The address, note and delivery price "2.50"
            // are passed separately and read back on the order, the price as 2.5m.
            await Order.AddOrderDeliveryAddress(new List<OrderDeliveryAddress> { new OrderDeliveryAddress { orderID = id } }, "1 High Street", "Ring twice", "2.50");
            Entity.Order after = await Order.GetOrderDetail(id);
            Assert.Equal(30m, Assert.Single(after.Items).totalPrice);
            Assert.Equal("1 High Street", after.deliveryAddress);
            Assert.Equal(2.5m, after.deliveryPrice);

            // Deleting an item or the whole order checks the buyer: a stranger gets "0" and
            // nothing changes, while the buyer gets the id back.
            Assert.Equal("0", await Order.DeleteOrderItem(stranger, item.orderItemID));
            Assert.Equal(item.orderItemID.ToString(), await Order.DeleteOrderItem(buyer, item.orderItemID));
            // With its only item gone, the order's Items is null rather than an empty list.
            Assert.Null((await Order.GetOrderDetail(id)).Items);
            Assert.Equal("0", await Order.DeleteMeal(stranger, id));
            Assert.Equal(id.ToString(), await Order.DeleteMeal(buyer, id));
            // DeleteMeal here removes the whole order. It then reads back with orderID 0 and drops
            // out of the basket lookup.
            Assert.Equal(0, (await Order.GetOrderDetail(id)).orderID);
            Assert.Empty(await Order.GetBuyerIncompleteOrder(seller, buyer, day));
        }

        [Fact]
        public async Task BuyerAddressRatingAndHistories()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID;
            // The buyer's delivery address is saved against the profile and listed by
            // GetBuyerAddress.
            await Order.AddBuyerDeliveryAddress(new UserAddress { profileID = buyer, address = "9 Mill Lane", cityID = 2, countryID = 1 });
            Assert.Equal("9 Mill Lane", Assert.Single(await Order.GetBuyerAddress(buyer)).address);
            int id = int.Parse(await Order.AddEditOrder(NewOrder(buyer, seller, 5, DateTime.Today)));
            // Only the order's buyer may rate it: the seller's rating returns "0", and the buyer's
            // rating of 4 shows in the order history.
            Assert.Equal("0", await Order.AddOrderRating(id, seller, 1));
            await Order.AddOrderRating(id, buyer, 4);
            Assert.Equal(4, Assert.Single(await Order.GetBuyerOrderHistory(new OrderSearchModel { buyerID = buyer })).rating);
            Assert.Equal(id, Assert.Single(await Order.GetSellerOrderHistory(new OrderSearchModel { sellerID = seller })).orderID);
            Assert.Equal(id, Assert.Single(await Order.GetBuyerDashboardOrders(buyer)).orderID);
        }

        /// <summary>
        /// A new seller form: sellerID stays 0 so AddEditSeller inserts, and an address is given so
        /// one is added.
        /// </summary>
        private static Entity.Seller NewSellerForm(int countryID, string street) => new Entity.Seller
        {
            email = Db.Unique("s") + "@test.example", password = "pw", firstName = "Sam", lastName = Db.Unique("L"), countryID = countryID, isActive = true,
            businessName = Db.Unique("Bistro"), categoryID = 2, deliveryTime = 45, address = new UserAddress { address = street, cityID = 1, countryID = countryID }
        };

        [Fact]
        public async Task AdminAddsEditsApprovesDeactivatesAndDeletesSeller()
        {
            int admin = Db.NewUser(1).profileID;
            Entity.Seller form = NewSellerForm(1, "1 Old Road");
            // AddEditSeller returns the new id; setting sellerID and profileID to it turns the
            // next call into an update.
            int id = int.Parse(await Seller.AddEditSeller(form, "Admin Ada"));
            form.sellerID = form.profileID = id;
            // A different address replaces the current one, which moves into the address history.
            // Repository.Seller.AddEditSeller does this by deleting the current user_addresses row
            // into profile_addresses.
            form.address = new UserAddress { address = "2 New Road", cityID = 1, countryID = 1 };
            Assert.Equal(id.ToString(), await Seller.AddEditSeller(form, "Admin Ada"));

            Entity.Seller read = await Seller.GetSellerByID(id);
            Assert.Equal(form.businessName, read.businessName);
            Assert.Equal(form.email, read.profile.email);
            // GetSellerByID fills profile and address as well as the seller row.
            Assert.Equal("2 New Road", read.address.address);
            Assert.Equal(form.businessName, (await Seller.GetSellerByIDForReg(id)).businessName);
            // A profile that is not a seller reads back with sellerID 0.
            Assert.Equal(0, (await Seller.GetSellerByID(admin)).sellerID);
            Assert.Equal(0, (await Seller.GetSellerByIDForReg(admin)).sellerID);
            Assert.Equal("1 Old Road", Assert.Single(await Seller.GetSellerAddressHistory(id)).address);
            // The read seller is saved with its address unchanged, equal to the current one column
            // for column. So no history row is added and the addressID stays the same.
            read.businessDescription = "Soups";
            await Seller.AddEditSeller(read, "Admin Ada");
            Assert.Single(await Seller.GetSellerAddressHistory(id));
            Assert.Equal(read.address.addressID, (await Seller.GetSellerByID(id)).address.addressID);

            // Status 2 is set with admin as the one who changed it; it shows in the registration
            // history and on the listed seller.
            await Seller.ChangeRegistrationStatus(id, admin, 2, id);
            Assert.Equal(2, Assert.Single(await Seller.GetSellerRegistrationHistory(id)).registrationStatusID);
            // Inactive sellers still appear in GetAllSellers; only deleted ones are left out, as
            // the empty list after DeleteSeller shows.
            await Seller.MarkSellerActive(id, false, admin);
            Entity.Seller listed = Assert.Single(await Seller.GetAllSellers(new SellerSearchModel { searchText = form.businessName }));
            Assert.False(listed.isActive);
            Assert.Equal(2, listed.registrationStatusID);
            // No call here adds documents, so the row is inserted by raw SQL; GetSellerDocuments
            // must return it.
            SqlHelper.Execute(Db.Con, "INSERT INTO documents (profileID, documentName, documentPath) VALUES (@id, 'Licence', 'licence.pdf')", new { id });
            Assert.Equal("Licence", Assert.Single(await Seller.GetSellerDocuments(id)).documentName);
            await Seller.DeleteSeller(id, admin);
            Assert.Empty(await Seller.GetAllSellers(new SellerSearchModel { searchText = form.businessName }));
        }

        [Fact]
        public async Task SellerListFiltersByStatusAndCountry()
        {
            Entity.Seller form = NewSellerForm(2, "5 Elm Street");
            await Seller.AddEditSeller(form, "Admin Ada");
            // The form leaves registrationStatusID at 0, and the new seller is expected at status
            // 1; in Repository.Seller's insert that is COALESCE(NULLIF(0, 0), 1) = 1. A filter at
            // 0 matches all, so status 2 or country 1 alone must exclude it.
            Assert.Single(await Seller.GetAllSellers(new SellerSearchModel { searchText = form.email, registrationStatusID = 1, countryID = 2 }));
            Assert.Empty(await Seller.GetAllSellers(new SellerSearchModel { searchText = form.email, registrationStatusID = 2 }));
            Assert.Empty(await Seller.GetAllSellers(new SellerSearchModel { searchText = form.email, countryID = 1 }));
        }

        [Fact]
        public async Task ActivityLogShowsTheAdminActionsOnASeller()
        {
            int admin = Db.NewUser(1).profileID;
            // Four actions give four log rows. The add is logged under the name Admin Ada with no
            // actionBy, and the other three with admin as actionBy.
            int id = int.Parse(await Seller.AddEditSeller(NewSellerForm(1, "3 Hill Road"), "Admin Ada"));
            await Seller.MarkSellerActive(id, false, admin);
            await Seller.ChangeRegistrationStatus(id, admin, 3, id);
            await Seller.DeleteSeller(id, admin);
            List<LogTimeline> log = await Timeline.GetUserTimeline(new TimelineSearchModel { profileID = id });
            Assert.Equal(4, log.Count);
            Assert.Contains(log, l => l.actionByName == "Admin Ada");
            Assert.Equal(3, log.Count(l => l.actionBy == admin));
            // Each row also carries its dateCreated as ticks, which must match the parsed date.
            Assert.All(log, l => Assert.Equal(Convert.ToDateTime(l.dateCreated).Ticks, l.dateCreatedTicks));
            // With PageSize 3, the four rows leave one on page 2.
            Assert.Single(await Timeline.GetUserTimeline(new TimelineSearchModel { profileID = id, PageIndex = 2, PageSize = 3 }));
        }

        [Fact]
        public async Task SellerPagesShowProfileWorkAccountMealsAndDeals()
        {
            int seller = Db.NewSeller();
            // Setup goes through the synchronous facades on Db.Con; only the logo is written
            // through ServiceLink.
            new AddressFacade().Insert(new UserAddress { profileID = seller, address = "7 Bank Street", cityID = 1, countryID = 1, isDefault = true }, Db.Con);
            // Meal type 3 is expected to read back as Dinner in mealItemType.
            int meal = int.Parse(await Meal.AddEditMeal(new Entity.Meal { sellerID = seller, title = "Pie", price = 8m, isActive = true,
                MealTypesList = new List<MealItemTypes> { new MealItemTypes { mealTypeID = 3 } } }));
            new DealFacade().InsertDeal(new Deal { sellerID = seller, title = "Pie for two", price = 14m, isActive = true }, Db.Con);
            // The seller is read, changed and written back whole, so bankName and openingTime
            // change while the other columns keep their values.
            Entity.Seller work = new SellerFacade().GetSellerByID(seller, Db.Con);
            work.bankName = "First Bank";
            work.openingTime = "09:00";
            new SellerFacade().UpdateSeller(work, Db.Con);
            await Seller.UpdateLogo(seller, "logo.png");

            // The personal, work and account pages each return the part of the seller they show:
            // the address, openingTime and bankName.
            Assert.Equal("7 Bank Street", (await Seller.GetSellerPersonalInfo(seller)).address.address);
            Assert.Equal("09:00", (await Seller.GetSellerWorkInfo(seller)).openingTime);
            Assert.Equal("First Bank", (await Seller.GetSellerAccInfo(seller)).bankName);
            // GetSellerDetails returns the seller row, logo included, with its meals, their meal
            // types and its deals.
            SellerMeals details = await Seller.GetSellerDetails(seller);
            Assert.Equal("logo.png", details.logo);
            Assert.Equal(meal, Assert.Single(details.meals).mealID);
            Assert.Equal("Dinner", Assert.Single(details.mealItemType).mealTypeName);
            Assert.Equal("Pie for two", Assert.Single(details.deals).title);
            Assert.Equal(meal, Assert.Single(await Seller.GetSellerDashboardMeals(seller)).mealID);
            Assert.Single(await Seller.GetSellerDashboardDeals(seller));
            int buyer = Db.NewUser(4).profileID;
            // A missing profile -1 and a buyer who is not a seller both give entities with id 0.
            Assert.Equal(0, (await Seller.GetSellerPersonalInfo(-1)).profileID);
            Assert.Equal(0, (await Seller.GetSellerWorkInfo(buyer)).sellerID);
            Assert.Equal(0, (await Seller.GetSellerAccInfo(buyer)).sellerID);
            Assert.Equal(0, (await Seller.GetSellerDetails(buyer)).sellerID);
        }

        [Fact]
        public async Task BuyersFindSellersWithinTheirCountry()
        {
            // Country 3 and category 4 set this seller apart, so the searches below can be checked
            // by country and category.
            int seller = Db.NewSeller(countryID: 3, categoryID: 4), buyer = Db.NewUser(4).profileID;
            string street = Db.Unique("Quay ");
            new AddressFacade().Insert(new UserAddress { profileID = seller, address = street, cityID = 5, countryID = 3 }, Db.Con);
            int meal = Db.NewMeal(seller);
            string mealTitle = new MealFacade().GetMealByID(meal, Db.Con).title;
            Entity.Seller featured = new SellerFacade().GetSellerByID(seller, Db.Con);
            featured.isFeatured = true;
            // Featured from yesterday to tomorrow: today falls inside the window, and today plus
            // five does not.
            featured.featuredFrom = DateTime.Today.AddDays(-1);
            featured.featuredTo = DateTime.Today.AddDays(1);
            new SellerFacade().UpdateSeller(featured, Db.Con);
            // An order rated 5 gives the seller an average order rating, which GetPopularSellers
            // ranks by; its top eight must include this seller.
            int order = int.Parse(await Order.AddEditOrder(NewOrder(buyer, seller, 5, DateTime.Today)));
            await Order.AddOrderRating(order, buyer, 5);

            Assert.Contains(await Seller.GetFeaturedSellers(DateTime.Today, 3), s => s.sellerID == seller);
            Assert.DoesNotContain(await Seller.GetFeaturedSellers(DateTime.Today.AddDays(5), 3), s => s.sellerID == seller);
            Assert.Contains(await Seller.GetPopularSellers(3), s => s.sellerID == seller);
            Assert.Contains(await Seller.GetLatestSellers(3), s => s.sellerID == seller);
            // The street text matches this seller's address only within country 3; in country 1 it
            // finds nothing.
            Assert.Equal(seller, Assert.Single(await Seller.SellerSearchByAddress(street, 3)).sellerID);
            Assert.Empty(await Seller.SellerSearchByAddress(street, 1));
            Assert.Contains(await Seller.SellerSearchByCategory(4, 3), s => s.sellerID == seller);
            // Category 0 and an empty seller name filter nothing, so the address and meal title
            // decide. A title that no meal has empties the result.
            Assert.Equal(seller, Assert.Single(await Seller.BuyerDashboardSearch(0, "", street, mealTitle, 3)).sellerID);
            Assert.Empty(await Seller.BuyerDashboardSearch(0, "", street, "no such meal", 3));
        }

        [Fact]
        public async Task SubCategoryIsAddedEditedMarkedAndDeleted()
        {
            // AddEditSubCategory follows the same rule: id 0 inserts, a set id updates.
            Entity.SubCategory sub = new Entity.SubCategory { categoryID = 3, subCategoryName = Db.Unique("Salads"), isActive = true };
            sub.subCategoryID = int.Parse(await SubCategory.AddEditSubCategory(sub));
            sub.description = "Fresh";
            Assert.Equal(sub.subCategoryID.ToString(), await SubCategory.AddEditSubCategory(sub));
            Assert.Equal("Fresh", (await SubCategory.GetSubCategoryByID(sub.subCategoryID)).description);
            // The search matches both name and category, so category 2 excludes it.
            Assert.Single(await SubCategory.GetAllSubCategories(new SubCategorySearchModel { searchText = sub.subCategoryName, categoryID = 3 }));
            Assert.Empty(await SubCategory.GetAllSubCategories(new SubCategorySearchModel { searchText = sub.subCategoryName, categoryID = 2 }));
            sub.isActive = false;
            await SubCategory.MarkSubCategoryActive(sub);
            Assert.False((await SubCategory.GetSubCategoryByID(sub.subCategoryID)).isActive);
            await SubCategory.DeleteSubCategory(sub);
            // No meal uses the sub-category, so the delete goes through. It then reads back with
            // id 0 and leaves the search empty.
            Assert.Equal(0, (await SubCategory.GetSubCategoryByID(sub.subCategoryID)).subCategoryID);
            Assert.Empty(await SubCategory.GetAllSubCategories(new SubCategorySearchModel { searchText = sub.subCategoryName }));
        }

        [Fact]
        public async Task BuyerFavouritesAreAddedListedAndDeletedOnlyByTheBuyer()
        {
            int seller = Db.NewSeller(), buyer = Db.NewUser(4).profileID, stranger = Db.NewUser(4).profileID;
            // AddFavourites returns the favourite's id as text.
            int fav = int.Parse(await UserFavourites.AddFavourites(seller, buyer));
            Entity.UserFavourites listed = Assert.Single(await UserFavourites.GetBuyerAllFavourites(new FavouriteSearchModel { buyerID = buyer }));
            Assert.Equal(seller, listed.sellerID);
            Assert.Equal(seller, Assert.Single(await UserFavourites.GetBuyerFavourites(buyer)).sellerID);
            // Only the owning buyer can delete: a stranger gets "0" and the buyer gets the id,
            // after which the favourite leaves the buyer's list.
            Assert.Equal("0", await UserFavourites.DeleteFavourite(fav, stranger));
            Assert.Equal(fav.ToString(), await UserFavourites.DeleteFavourite(fav, buyer));
            Assert.Empty(await UserFavourites.GetBuyerFavourites(buyer));
        }
    }
}

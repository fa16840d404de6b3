-- ServiceLink database for PostgreSQL. Column names carry the entity member names (folded to lower case).
-- Every sellerID column holds the seller's profileID (sellers.sellerID is the profile's id).

-- Lookups
CREATE TABLE currencies (currencyID serial PRIMARY KEY, currencyName text NOT NULL, currencyCode text, symbol text);
CREATE TABLE countries (countryID serial PRIMARY KEY, countryName text NOT NULL, currencyID int REFERENCES currencies);
CREATE TABLE cities (cityID serial PRIMARY KEY, cityName text NOT NULL, countryID int REFERENCES countries);
CREATE TABLE genders (genderID serial PRIMARY KEY, genderName text NOT NULL);
CREATE TABLE titles (titleID serial PRIMARY KEY, titleName text NOT NULL);
CREATE TABLE marital_statuses (maritalStatusID serial PRIMARY KEY, maritalStatusName text NOT NULL);
CREATE TABLE user_roles (roleID serial PRIMARY KEY, roleName text NOT NULL, isActive boolean NOT NULL DEFAULT true);
CREATE TABLE registration_statuses (registrationStatusID serial PRIMARY KEY, statusName text NOT NULL);
CREATE TABLE order_statuses (statusID serial PRIMARY KEY, statusName text NOT NULL);
CREATE TABLE address_types (addressTypeID serial PRIMARY KEY, addressTypeName text NOT NULL);
CREATE TABLE distance_units (distanceUnitID serial PRIMARY KEY, unitName text NOT NULL);
CREATE TABLE ratings (ratingID serial PRIMARY KEY, ratingName text NOT NULL, ratingValue int NOT NULL);
CREATE TABLE contact_us_statuses (contactUsStatusID serial PRIMARY KEY, statusName text NOT NULL);
CREATE TABLE contact_us_types (contactUsTypeID serial PRIMARY KEY, typeName text NOT NULL);
CREATE TABLE notification_groups (notificationGroupID serial PRIMARY KEY, groupName text NOT NULL);
CREATE TABLE notification_types (notificationTypeID serial PRIMARY KEY, typeName text NOT NULL);
CREATE TABLE categories (categoryID serial PRIMARY KEY, categoryName text NOT NULL, isActive boolean NOT NULL DEFAULT true);
CREATE TABLE food_categories (foodCategoryID serial PRIMARY KEY, foodCategoryName text NOT NULL, isActive boolean NOT NULL DEFAULT true);
CREATE TABLE meal_types (mealTypeID serial PRIMARY KEY, mealTypeName text NOT NULL);
CREATE TABLE user_filters (userFilterID serial PRIMARY KEY, filterName text NOT NULL);
CREATE TABLE sub_categories (subCategoryID serial PRIMARY KEY, categoryID int REFERENCES categories, subCategoryName text NOT NULL,
    description text, isActive boolean NOT NULL DEFAULT true, dateCreated timestamp NOT NULL DEFAULT now());

-- Profiles: buyers, sellers and staff, with their sign-in records
CREATE TABLE profiles (profileID serial PRIMARY KEY, roleID int REFERENCES user_roles, titleID int REFERENCES titles,
    firstName text, lastName text, email text NOT NULL, password text, genderID int REFERENCES genders,
    maritalStatusID int REFERENCES marital_statuses, dateOfBirth timestamp, phone text, profilePic text,
    countryID int REFERENCES countries, cityID int REFERENCES cities, isActive boolean NOT NULL DEFAULT true,
    isDeleted boolean NOT NULL DEFAULT false, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE facebook_logins (facebookLoginID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    email text NOT NULL, appID text, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE google_logins (googleLoginID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    email text NOT NULL, appID text, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE user_addresses (addressID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    addressTypeID int REFERENCES address_types, address text, street text, area text, cityID int REFERENCES cities,
    countryID int REFERENCES countries, postalCode text, latitude numeric(10,6), longitude numeric(10,6),
    isDefault boolean NOT NULL DEFAULT false, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE profile_addresses (profileAddressID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    address text, street text, area text, cityID int REFERENCES cities, countryID int REFERENCES countries, postalCode text,
    dateCreated timestamp NOT NULL DEFAULT now());

-- Sellers
CREATE TABLE sellers (sellerID int PRIMARY KEY REFERENCES profiles ON DELETE CASCADE, businessName text, businessDescription text,
    logo text, categoryID int REFERENCES categories, deliveryTime int, minimumOrder numeric(10,2), deliveryCharges numeric(10,2),
    workingDays text, openingTime text, closingTime text, bankName text, accountTitle text, accountNumber text,
    registrationStatusID int NOT NULL DEFAULT 1 REFERENCES registration_statuses, isFeatured boolean NOT NULL DEFAULT false,
    featuredFrom timestamp, featuredTo timestamp, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE registration_history (registrationHistoryID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    registrationStatusID int NOT NULL REFERENCES registration_statuses, modifiedBy int, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE documents (documentID serial PRIMARY KEY, profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    documentName text, documentPath text, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE log_timeline (logTimelineID serial PRIMARY KEY, profileID int NOT NULL, actionBy int, actionByName text,
    description text, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE user_favourites (favouriteID serial PRIMARY KEY, buyerID int NOT NULL REFERENCES profiles ON DELETE CASCADE,
    sellerID int NOT NULL REFERENCES sellers ON DELETE CASCADE, dateCreated timestamp NOT NULL DEFAULT now());

-- Meals and deals
CREATE TABLE meals (mealID serial PRIMARY KEY, sellerID int NOT NULL REFERENCES sellers ON DELETE CASCADE,
    categoryID int REFERENCES categories, subCategoryID int REFERENCES sub_categories, foodCategoryID int REFERENCES food_categories,
    title text NOT NULL, description text, price numeric(10,2) NOT NULL DEFAULT 0, deliveryTime int, image text,
    isActive boolean NOT NULL DEFAULT true, isFeatured boolean NOT NULL DEFAULT false, isSpeciality boolean NOT NULL DEFAULT false,
    dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE meal_item_types (mealItemTypeID serial PRIMARY KEY, mealID int NOT NULL REFERENCES meals ON DELETE CASCADE,
    mealTypeID int NOT NULL REFERENCES meal_types);
CREATE TABLE add_ons (addOnID serial PRIMARY KEY, subCategoryID int REFERENCES sub_categories ON DELETE CASCADE,
    addOnName text NOT NULL, price numeric(10,2) NOT NULL DEFAULT 0, isActive boolean NOT NULL DEFAULT true);
CREATE TABLE deals (dealID serial PRIMARY KEY, sellerID int NOT NULL REFERENCES sellers ON DELETE CASCADE,
    categoryID int REFERENCES categories, title text NOT NULL, description text, price numeric(10,2) NOT NULL DEFAULT 0,
    deliveryTime int, image text, startDate timestamp, endDate timestamp, isActive boolean NOT NULL DEFAULT true,
    isDealOfTheDay boolean NOT NULL DEFAULT false, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE deal_items (dealItemID serial PRIMARY KEY, dealID int NOT NULL REFERENCES deals ON DELETE CASCADE,
    mealID int REFERENCES meals ON DELETE CASCADE, quantity int NOT NULL DEFAULT 1);
CREATE TABLE galleries (galleryID serial PRIMARY KEY, mealID int REFERENCES meals ON DELETE CASCADE,
    dealID int REFERENCES deals ON DELETE CASCADE, image text NOT NULL, dateCreated timestamp NOT NULL DEFAULT now());

-- Packages
CREATE TABLE packages (packageID serial PRIMARY KEY, sellerID int NOT NULL REFERENCES sellers ON DELETE CASCADE, packageType int,
    title text NOT NULL, description text, price numeric(10,2) NOT NULL DEFAULT 0, weeks int, image text,
    isActive boolean NOT NULL DEFAULT true, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE package_details (packageDetailID serial PRIMARY KEY, packageID int NOT NULL REFERENCES packages ON DELETE CASCADE,
    week int NOT NULL DEFAULT 1, day int, mealID int REFERENCES meals ON DELETE SET NULL, description text);
CREATE TABLE package_subscriptions (packageSubscriptionID serial PRIMARY KEY, packageID int NOT NULL REFERENCES packages ON DELETE CASCADE,
    profileID int REFERENCES profiles ON DELETE CASCADE, startDate timestamp, endDate timestamp, price numeric(10,2),
    isActive boolean NOT NULL DEFAULT true, dateCreated timestamp NOT NULL DEFAULT now());

-- Orders
CREATE TABLE order_numbers (orderNumber int PRIMARY KEY, isFree boolean NOT NULL DEFAULT false);
CREATE TABLE orders (orderID serial PRIMARY KEY, orderNumber int, buyerID int REFERENCES profiles ON DELETE CASCADE,
    sellerID int REFERENCES sellers ON DELETE CASCADE, orderDate timestamp NOT NULL DEFAULT now(), deliveryDate timestamp,
    statusID int NOT NULL DEFAULT 1 REFERENCES order_statuses, deliveryAddress text, comment text, deliveryPrice numeric(10,2),
    totalPrice numeric(10,2), rating int, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE order_items (orderItemID serial PRIMARY KEY, orderID int NOT NULL REFERENCES orders ON DELETE CASCADE,
    mealID int REFERENCES meals ON DELETE SET NULL, dealID int REFERENCES deals ON DELETE SET NULL, quantity int NOT NULL DEFAULT 1,
    price numeric(10,2), totalPrice numeric(10,2));
CREATE TABLE order_item_add_ons (orderItemAddOnID serial PRIMARY KEY, orderItemID int NOT NULL REFERENCES order_items ON DELETE CASCADE,
    addOnID int REFERENCES add_ons ON DELETE SET NULL, addOnName text, price numeric(10,2));
CREATE TABLE order_status_history (orderStatusID serial PRIMARY KEY, orderID int NOT NULL REFERENCES orders ON DELETE CASCADE,
    statusID int NOT NULL REFERENCES order_statuses, modifiedBy int, dateCreated timestamp NOT NULL DEFAULT now());

-- Notices, coupons, newsletter, contact
CREATE TABLE notifications (notificationID serial PRIMARY KEY, title text, notice text, noticeDate timestamp,
    senderID int, receiverID int, notificationTypeID int REFERENCES notification_types,
    notificationGroupID int REFERENCES notification_groups, isAdminNotice boolean NOT NULL DEFAULT false,
    isSeller boolean NOT NULL DEFAULT false, isRead boolean NOT NULL DEFAULT false, isActive boolean NOT NULL DEFAULT true,
    dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE offers (offerID serial PRIMARY KEY, couponCode text NOT NULL, title text, discount numeric(10,2),
    startDate timestamp, endDate timestamp, isActive boolean NOT NULL DEFAULT true, dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE user_offers (userOfferID serial PRIMARY KEY, offerID int NOT NULL REFERENCES offers ON DELETE CASCADE,
    profileID int NOT NULL REFERENCES profiles ON DELETE CASCADE, isUsed boolean NOT NULL DEFAULT false,
    dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE subscription_emails (subscriptionEmailID serial PRIMARY KEY, email text NOT NULL, isActive boolean NOT NULL DEFAULT true,
    dateCreated timestamp NOT NULL DEFAULT now());
CREATE TABLE contact_us (contactUsID serial PRIMARY KEY, name text, email text, phone text, subject text, message text,
    contactUsTypeID int REFERENCES contact_us_types, contactUsStatusID int REFERENCES contact_us_statuses,
    dateCreated timestamp NOT NULL DEFAULT now());

-- Rows of the lookup tables
INSERT INTO currencies (currencyName, currencyCode, symbol) VALUES ('Pound Sterling', 'GBP', '£'), ('US Dollar', 'USD', '$'), ('Euro', 'EUR', '€');
INSERT INTO countries (countryName, currencyID) VALUES ('United Kingdom', 1), ('United States', 2), ('Ireland', 3);
INSERT INTO cities (cityName, countryID) VALUES ('London', 1), ('Manchester', 1), ('New York', 2), ('Chicago', 2), ('Dublin', 3);
INSERT INTO genders (genderName) VALUES ('Male'), ('Female'), ('Other');
INSERT INTO titles (titleName) VALUES ('Mr'), ('Mrs'), ('Ms'), ('Dr');
INSERT INTO marital_statuses (maritalStatusName) VALUES ('Single'), ('Married'), ('Divorced'), ('Widowed');
INSERT INTO user_roles (roleName) VALUES ('Admin'), ('Staff'), ('Seller'), ('Buyer');
INSERT INTO registration_statuses (statusName) VALUES ('Pending'), ('Approved'), ('Rejected'), ('Suspended');
INSERT INTO order_statuses (statusName) VALUES ('In Basket'), ('Placed'), ('Accepted'), ('Dispatched'), ('Delivered'), ('Cancelled');
INSERT INTO address_types (addressTypeName) VALUES ('Home'), ('Work'), ('Other');
INSERT INTO distance_units (unitName) VALUES ('Kilometre'), ('Mile');
INSERT INTO ratings (ratingName, ratingValue) VALUES ('Poor', 1), ('Fair', 2), ('Good', 3), ('Very Good', 4), ('Excellent', 5);
INSERT INTO contact_us_statuses (statusName) VALUES ('New'), ('In Progress'), ('Closed');
INSERT INTO contact_us_types (typeName) VALUES ('Question'), ('Complaint'), ('Feedback');
INSERT INTO notification_groups (groupName) VALUES ('All Users'), ('Buyers'), ('Sellers');
INSERT INTO notification_types (typeName) VALUES ('General'), ('Order'), ('Promotion');
INSERT INTO categories (categoryName) VALUES ('Home Cooking'), ('Bakery'), ('Healthy'), ('Desserts');
INSERT INTO food_categories (foodCategoryName) VALUES ('Vegetarian'), ('Vegan'), ('Halal'), ('Gluten Free');
INSERT INTO meal_types (mealTypeName) VALUES ('Breakfast'), ('Lunch'), ('Dinner'), ('Snack');
INSERT INTO user_filters (filterName) VALUES ('All'), ('Active'), ('Inactive'), ('Pending');

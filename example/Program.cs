// The README's short example: adds a seller and a meal through ServiceLink, lists them back and reads a
// lookup, on the database of SERVICELINK_DB (or the local default that db/setup.sh makes).
using System;
using Entity;

string email = "example" + DateTime.Now.Ticks + "@example.com";
int sellerID = int.Parse(await ServiceLink.Seller.AddEditSeller(new Entity.Seller
{
    email = email, password = "secret", firstName = "Maya", lastName = "Cook", countryID = 1, isActive = true,
    businessName = "Maya's Kitchen", categoryID = 1, deliveryTime = 40
}, "Example admin"));
await ServiceLink.Meal.AddEditMeal(new Entity.Meal { sellerID = sellerID, title = "Shepherd's pie", price = 9.50m, categoryID = 1, isActive = true });
await ServiceLink.Meal.AddEditMeal(new Entity.Meal { sellerID = sellerID, title = "Apple crumble", price = 4.25m, categoryID = 4, isActive = true });

Entity.Seller seller = await ServiceLink.Seller.GetSellerByID(sellerID);
Console.WriteLine($"seller {seller.sellerID}: {seller.businessName} ({seller.profile.email})");
foreach (Entity.Meal meal in await ServiceLink.Meal.GetAllSellerMeals(new MealSearchModel { sellerID = sellerID }))
{
    Console.WriteLine($"  meal {meal.mealID}: {meal.title} at {meal.price}");
}
foreach (LogTimeline entry in await ServiceLink.Timeline.GetUserTimeline(new TimelineSearchModel { profileID = sellerID }))
{
    Console.WriteLine($"  log: {entry.description} by {entry.actionByName}");
}
Console.WriteLine("countries: " + string.Join(", ", (await ServiceLink.Lookup.GetCountries()).ConvertAll(c => c.countryName)));

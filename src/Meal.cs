/*
 * Reads meals and add-ons from Repository.Meal and passes meal changes straight through to it. The
 * list methods parse the repository's JSON and, when it has any property, deserialize its
 * "rootNode" array. GetMealByID instead builds one Meal from four tokens: it takes the first
 * "rootNode" row and attaches the "MealType", "gallery" and "addOns" lists to it. The add/edit,
 * active, featured, speciality and delete methods return the repository's string as it is. No
 * fields are kept, so calls share no state.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Entity;
using Repository;
using System.Threading.Tasks;

namespace ServiceLink
{
    public static class Meal
    {
        /// <summary>
        /// Get all meals
        /// </summary>
        /// <param name="objSearch"></param>
        /// <returns></returns>
        public static async Task<List<Entity.Meal>> GetAllMeals(MealSearchModel objSearch)
        {
            List<Entity.Meal> ListMeals = new List<Entity.Meal>();
            JObject result = JObject.Parse(await Repository.Meal.GetAllMeals(objSearch));
            // A response of "{}" skips deserialization and returns the empty list, so callers
            // never receive null from this path.
            if (result.Count > 0)
            {
                ListMeals = JsonHelper.ToClass<List<Entity.Meal>>(result.SelectToken("rootNode").ToString());
            }
            return ListMeals;
        }


        /// <summary>
        /// Get meal by ID
        /// </summary>
        /// <param name="MealID"></param>
        /// <returns></returns>
        public static async Task<Entity.Meal> GetMealByID(int MealID)
        {
            // This blank Meal is returned when "rootNode" is missing or empty, and the child lists
            // below are then attached to it.
            Entity.Meal MealItem = new Entity.Meal();
            List<Entity.Meal> ListMeal = new List<Entity.Meal>();
            List<Entity.MealItemTypes> ListMealType = new List<Entity.MealItemTypes>();
            List<Entity.Gallery> ListGallery = new List<Entity.Gallery>();
            List<Entity.AddOns> ListAddOn = new List<Entity.AddOns>();

            JObject result = JObject.Parse(await Repository.Meal.GetMealItemByID(MealID));
            if (result != null)
            {
                // Each token is checked on its own, so a partial response still fills what it has.
                // For example, {"rootNode":[..],"gallery":[..]} yields a Meal with galleryItemList
                // set while MealTypesList and AddOnList are left untouched.
                if (result.SelectToken("rootNode") != null)
                {
                    ListMeal = JsonHelper.ToClass<List<Entity.Meal>>(result.SelectToken("rootNode").ToString());
                    // Only the first row is used. An empty "rootNode" array keeps the blank Meal.
                    if (ListMeal.Count > 0)
                        MealItem = ListMeal[0];
                }

                // The child lists run after the "rootNode" step so they land on the Meal chosen
                // there. The "MealType" token becomes MealItemTypes, not the lookup MealType
                // entity.
                if (result.SelectToken("MealType") != null)
                {
                    ListMealType = JsonHelper.ToClass<List<MealItemTypes>>(result.SelectToken("MealType").ToString());
                    MealItem.MealTypesList = ListMealType;
                }

                // The token names, lowercase "gallery" and "addOns" alongside "MealType", must
                // match the repository's JSON exactly, including case, or that list is skipped.
                if (result.SelectToken("gallery") != null)
                {
                    ListGallery = JsonHelper.ToClass<List<Gallery>>(result.SelectToken("gallery").ToString());
                    MealItem.galleryItemList = ListGallery;
                }

                if (result.SelectToken("addOns") != null)
                {
                    ListAddOn = JsonHelper.ToClass<List<AddOns>>(result.SelectToken("addOns").ToString());
                    MealItem.AddOnList = ListAddOn;
                }
            }
            return MealItem;
        }


        /// <summary>
        /// Add and edit Meal
        /// </summary>
        /// <param name="Meal"></param>
        /// <returns></returns>
        public static async Task<string> AddEditMeal(Entity.Meal Meal)
        {
            // A single call serves both adding and editing, and the repository's string is
            // returned without inspection.
            return await Repository.Meal.AddEditMeal(Meal);
        }


        /// <summary>
        /// Mark Meal Active and Inactive
        /// </summary>
        /// <param name="Meal"></param>
        /// <returns></returns>
        public static async Task<string> MarkMealActive(Entity.Meal Meal)
        {
            // This method wraps MarkMealActiveInActive and hands it the Meal object unchanged.
            return await Repository.Meal.MarkMealActiveInActive(Meal);
        }


        /// <summary>
        /// Mark Meal as Featured / Un-Featured
        /// </summary>
        /// <param name="Meal"></param>
        /// <returns></returns>
        public static async Task<string> MarkMealFeatured(Entity.Meal Meal)
        {
            return await Repository.Meal.MarkMealFeatured(Meal);
        }


        /// <summary>
        /// Mark Meal as Specialty
        /// </summary>
        /// <param name="Meal"></param>
        /// <returns></returns>
        public static async Task<string> MarkMealSpeciality(Entity.Meal Meal)
        {
            return await Repository.Meal.MarkMealSpeciality(Meal);
        }


        /// <summary>
        /// delete meal
        /// </summary>
        /// <param name="Meal"></param>
        /// <returns></returns>
        public static async Task<string> DeleteMeal(Entity.Meal Meal)
        {
            return await Repository.Meal.DeleteMeal(Meal);
        }


        /// <summary>
        /// Get all seller meals
        /// </summary>
        /// <param name="objSearch"></param>
        /// <returns></returns>
        public static async Task<List<Entity.Meal>> GetAllSellerMeals(MealSearchModel objSearch)
        {
            List<Entity.Meal> ListMeals = new List<Entity.Meal>();
            // Seller meals use the same MealSearchModel and the same "rootNode" unwrapping as
            // GetAllMeals.
            JObject result = JObject.Parse(await Repository.Meal.GetAllSellerMeals(objSearch));
            if (result.Count > 0)
            {
                ListMeals = JsonHelper.ToClass<List<Entity.Meal>>(result.SelectToken("rootNode").ToString());
            }
            return ListMeals;
        }


        /// <summary>
        /// Get all addos
        /// </summary>
        /// <param name="subCatID"></param>
        /// <returns></returns>
        public static async Task<List<AddOns>> GetAllAddOns(int subCatID)
        {
            List<AddOns> ListAddOns = new List<AddOns>();
            // subCatID reaches the repository without any range check here, so zero or negative
            // values are passed through.
            JObject result = JObject.Parse(await Repository.Meal.GetAllAddOns(subCatID));
            if (result.Count > 0)
            {
                ListAddOns = JsonHelper.ToClass<List<AddOns>>(result.SelectToken("rootNode").ToString());
            }
            return ListAddOns;
        }
    }
}

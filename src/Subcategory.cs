/*
 * Wraps the Repository.SubCategory calls as static methods. Reads parse the returned JSON object
 * and deserialize its "rootNode" table. Writes hand over the whole Entity.SubCategory and return
 * the repository's result string. The entity type carries its namespace because inside this class
 * the bare name SubCategory would resolve to the class itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Entity;

namespace ServiceLink
{
    public static class SubCategory
    {
        /// <summary>
        /// An empty response object gives the empty list created first. A response that lacks
        /// "rootNode" but holds other properties throws on ToString.
        /// </summary>
        public static async Task<List<Entity.SubCategory>> GetAllSubCategories(SubCategorySearchModel objSearch)
        {
            List<Entity.SubCategory> ListCategories = new List<Entity.SubCategory>();

            string strResult = await Repository.SubCategory.GetAllSubCategories(objSearch);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListCategories = JsonHelper.ToClass<List<Entity.SubCategory>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListCategories;
        }

        /// <summary>
        /// Returns the first "rootNode" row; with no rows the blank SubCategory comes back.
        /// </summary>
        public static async Task<Entity.SubCategory> GetSubCategoryByID(int CategoryID)
        {
            Entity.SubCategory categoryItem = new Entity.SubCategory();
            List<Entity.SubCategory> ListCategories = new List<Entity.SubCategory>();
            
            string strResult = await Repository.SubCategory.GetSubCategoryByID(CategoryID);

            /*When result set has mutiple JSON tables, it must be parsed in a different way*/
            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListCategories = JsonHelper.ToClass<List<Entity.SubCategory>>(joResponse.SelectToken("rootNode").ToString(), null);
                if (ListCategories.Count > 0)
                    categoryItem = ListCategories[0];
            }
            
            return categoryItem;
        }

        public static async Task<string> AddEditSubCategory(Entity.SubCategory category)
        {
            return await Repository.SubCategory.AddEditSubCategory(category);
        }
        
        /// <summary>
        /// This method and the repository call it uses have different names. The whole entity is
        /// forwarded, so the state applied is whatever the repository reads from that object.
        /// </summary>
        public static async Task<string> MarkSubCategoryActive(Entity.SubCategory category)
        {
            return await Repository.SubCategory.MarkSubCategoryActiveInActive(category);
        }

        public static async Task<string> DeleteSubCategory(Entity.SubCategory category)
        {
            return await Repository.SubCategory.DeleteSubCategory(category);
        }
    }
}

/*
 * Maps buyer favourites to and from Repository.UserFavourites. The two reads parse the JSON object
 * and deserialize "rootNode", one into UserFavourites entries and one into Entity.Seller rows. The
 * add and delete calls return the repository's string unread.
 */
using Repository;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Entity;
using Newtonsoft.Json.Linq;

namespace ServiceLink
{
    public static class UserFavourites
    {
        public static async Task<List<Entity.UserFavourites>> GetBuyerAllFavourites(FavouriteSearchModel objSearch)
        {
            List<Entity.UserFavourites> ListFav = new List<Entity.UserFavourites>();

            // The Repository prefix is still needed despite the using directive, because inside
            // this class the bare name UserFavourites means the class itself.
            string strResult = await Repository.UserFavourites.GetBuyerAllFavourites(objSearch);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListFav = JsonHelper.ToClass<List<Entity.UserFavourites>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListFav;
        }

        public static async Task<string> AddFavourites(int sellerID,int buyerID)
        {
            return await Repository.UserFavourites.AddFavourites(sellerID,buyerID);
        }

        public static async Task<string> DeleteFavourite(int favID,int profileID)
        {
            return await Repository.UserFavourites.DeleteFavourite(favID,profileID);
        }

        /// <summary>
        /// Returns seller rows rather than favourite entries, and an empty response object yields
        /// an empty list.
        /// </summary>
        public static async Task<List<Entity.Seller>> GetBuyerFavourites(int buyerID)
        {
            List<Entity.Seller> ListFav = new List<Entity.Seller>();

            string strResult = await Repository.UserFavourites.GetBuyerFavourites(buyerID);

            JObject joResponse = JObject.Parse(strResult);
            if (joResponse.Count > 0)
            {
                ListFav = JsonHelper.ToClass<List<Entity.Seller>>(joResponse.SelectToken("rootNode").ToString(), null);
            }
            return ListFav;
        }
    }
}

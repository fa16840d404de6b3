#region NameSpaces

using System.Threading.Tasks;
using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>A buyer's favourite sellers (table user_favourites).</summary>
    public static class UserFavourites
    {
        /// <summary>The buyer's favourites with the seller's businessName, matching searchText on it, newest first, paged.</summary>
        public static async Task<string> GetBuyerAllFavourites(FavouriteSearchModel objSearch)
        {
            return await Data.Read(@"SELECT f.*, s.businessName FROM user_favourites f JOIN sellers s USING (sellerID) WHERE f.buyerID = @buyerID
AND (@searchText::text IS NULL OR s.businessName ILIKE '%' || @searchText || '%') ORDER BY f.favouriteID DESC" + SqlHelper.Page, objSearch, "rootNode");
        }

        /// <summary>Adds the seller to the buyer's favourites; returns the favourite's id (the existing one when already there).</summary>
        public static async Task<string> AddFavourites(int sellerID, int buyerID)
        {
            return await Data.Write(@"WITH f AS (SELECT favouriteID FROM user_favourites WHERE sellerID = @sellerID AND buyerID = @buyerID),
i AS (INSERT INTO user_favourites (sellerID, buyerID) SELECT @sellerID, @buyerID WHERE NOT EXISTS (SELECT 1 FROM f) RETURNING favouriteID)
SELECT favouriteID FROM f UNION ALL SELECT favouriteID FROM i", new { sellerID, buyerID });
        }

        /// <summary>Deletes the favourite when it is the buyer profileID's; returns its id, "0" when none.</summary>
        public static async Task<string> DeleteFavourite(int favID, int profileID)
        {
            return await Data.Write("DELETE FROM user_favourites WHERE favouriteID = @favID AND buyerID = @profileID RETURNING favouriteID", new { favID, profileID });
        }

        /// <summary>The buyer's favourite sellers (not deleted) as seller rows, newest favourite first.</summary>
        public static async Task<string> GetBuyerFavourites(int buyerID)
        {
            return await Data.Read("SELECT s.*, " + Login.ProfileColumns + @" FROM user_favourites f JOIN sellers s USING (sellerID)
JOIN profiles p ON p.profileID = s.sellerID WHERE f.buyerID = @buyerID AND NOT p.isDeleted ORDER BY f.favouriteID DESC", new { buyerID }, "rootNode");
        }
    }
}

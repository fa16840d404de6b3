using System.Collections.Generic;

namespace Entity
{
    /// <summary>A seller with its meals, meal types and deals.</summary>
    public class SellerMeals : Seller
    {
        public List<Meal> meals { get; set; }
        public List<MealItemTypes> mealItemType { get; set; }
        public List<Deal> deals { get; set; }
    }
}

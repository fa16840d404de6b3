/*
 * Links a meal to a meal type; mealTypeName is filled only when a query returns a column of that
 * name.
 */
namespace Entity
{
    /// <summary>A row of table meal_item_types.</summary>
    public class MealItemTypes
    {
        public int mealItemTypeID { get; set; }
        public int mealID { get; set; }
        public int mealTypeID { get; set; }
        public string mealTypeName { get; set; }
    }
}

namespace Entity
{
    /// <summary>A row of table meal_types.</summary>
    public class MealType
    {
        public int mealTypeID { get; set; }
        public string mealTypeName { get; set; }
    }
}

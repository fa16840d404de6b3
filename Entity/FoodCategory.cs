namespace Entity
{
    /// <summary>A row of table food_categories.</summary>
    public class FoodCategory
    {
        public int foodCategoryID { get; set; }
        public string foodCategoryName { get; set; }
        public bool isActive { get; set; }
    }
}

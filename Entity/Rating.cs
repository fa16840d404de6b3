namespace Entity
{
    /// <summary>A row of table ratings.</summary>
    public class Rating
    {
        public int ratingID { get; set; }
        public string ratingName { get; set; }
        public int ratingValue { get; set; }
    }
}

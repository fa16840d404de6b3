namespace Entity
{
    /// <summary>A row of table genders.</summary>
    public class Gender
    {
        public int genderID { get; set; }
        public string genderName { get; set; }
    }
}

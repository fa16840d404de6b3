namespace Entity
{
    /// <summary>A row of table titles.</summary>
    public class Title
    {
        public int titleID { get; set; }
        public string titleName { get; set; }
    }
}

namespace Entity
{
    /// <summary>A row of table order_statuses.</summary>
    public class Statuses
    {
        public int statusID { get; set; }
        public string statusName { get; set; }
    }
}

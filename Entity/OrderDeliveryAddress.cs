namespace Entity
{
    /// <summary>An order that checkout writes the delivery address onto.</summary>
    public class OrderDeliveryAddress
    {
        public int orderID { get; set; }
    }
}

namespace Entity
{
    /// <summary>A row of table address_types.</summary>
    public class AddressType
    {
        public int addressTypeID { get; set; }
        public string addressTypeName { get; set; }
    }
}

namespace Entity
{
    /// <summary>A row of table marital_statuses.</summary>
    public class MaritalStatus
    {
        public int maritalStatusID { get; set; }
        public string maritalStatusName { get; set; }
    }
}

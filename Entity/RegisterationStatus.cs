namespace Entity
{
    /// <summary>A row of table registration_statuses.</summary>
    public class RegisterationStatus
    {
        public int registrationStatusID { get; set; }
        public string statusName { get; set; }
    }
}

namespace Entity
{
    /// <summary>A password change of a profile.</summary>
    public class ChangePasswordModel
    {
        public int profileID { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}

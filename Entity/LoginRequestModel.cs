namespace Entity
{
    /// <summary>Credentials of a sign-in.</summary>
    public class LoginRequestModel
    {
        public string email { get; set; }
        public string password { get; set; }
    }
}

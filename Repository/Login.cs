#region NameSpaces

using System.Threading.Tasks;
using Entity;

#endregion NameSpaces

namespace Repository
{
    /// <summary>Sign-in and password calls over table profiles.</summary>
    public static class Login
    {
        /// <summary>The columns of profiles p that sign-in and lists return: all but password and dateCreated.</summary>
        internal const string ProfileColumns = "p.profileID, p.roleID, p.titleID, p.firstName, p.lastName, p.email, p.genderID, "
            + "p.maritalStatusID, p.dateOfBirth, p.phone, p.profilePic, p.countryID, p.cityID, p.isActive, p.isDeleted";

        private const string SignIn = "SELECT " + ProfileColumns + ", p.dateCreated FROM profiles p WHERE lower(p.email) = lower(@email) AND ";

        /// <summary>Signs in an active staff profile (Admin or Staff) by email and password; "{}" when none matches.</summary>
        public static async Task<string> LoginMethod(LoginRequestModel loginRequest)
        {
            return await Data.ReadRow(SignIn + "p.password = @password AND p.roleID IN (1, 2) AND p.isActive AND NOT p.isDeleted", loginRequest);
        }

        /// <summary>1 when the old password matched and the new one was set, else 0.</summary>
        public static async Task<int> ChangePassword(ChangePasswordModel changePasswordRequest)
        {
            return int.Parse(await Data.Write("UPDATE profiles SET password = @newPassword WHERE profileID = @profileID AND password = @oldPassword RETURNING 1",
                changePasswordRequest));
        }

        /// <summary>Sets the profile's password: 1 when the profile exists, else 0.</summary>
        public static async Task<int> RecoverPassword(int UserID, string Password)
        {
            return int.Parse(await Data.Write("UPDATE profiles SET password = @Password WHERE profileID = @UserID RETURNING 1", new { UserID, Password }));
        }

        /// <summary>Signs in a seller or buyer not deleted, by password or by a Google / Facebook record of the email and AppID; "{}" when none.</summary>
        public static async Task<string> LoginClient(LoginRequestModel loginRequest, bool isGoogle, bool isFacebook, string AppID)
        {
            string check = isGoogle || isFacebook
                ? $"EXISTS (SELECT 1 FROM {(isGoogle ? "google_logins" : "facebook_logins")} x WHERE x.profileID = p.profileID AND lower(x.email) = lower(@email) AND x.appID = @AppID)"
                : "p.password = @password";
            return await Data.ReadRow(SignIn + check + " AND p.roleID IN (3, 4) AND NOT p.isDeleted",
                new { loginRequest.email, loginRequest.password, AppID });
        }

        /// <summary>1 when a profile has the email, else 0.</summary>
        public static async Task<int> CheckEmailExist(string EmailID)
        {
            return int.Parse(await Data.Write("SELECT 1 FROM profiles WHERE lower(email) = lower(@EmailID) LIMIT 1", new { EmailID }));
        }

        /// <summary>The profiles of the email, as table "Profile".</summary>
        public static async Task<string> GetUserByEmail(string email)
        {
            return await Data.Read(SignIn + "true ORDER BY p.profileID", new { email }, "Profile");
        }
    }
}

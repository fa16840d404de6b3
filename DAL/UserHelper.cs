#region NameSpaces

using Entity;

#endregion NameSpaces

namespace DAL.Helper
{
    /// <summary>Users (profiles), sign-ins, roles, newsletter, contact and coupons.</summary>
    public class UserHelper
    {
        private const string ByEmail = "SELECT * FROM profiles WHERE lower(email) = lower(@Email)";

        private static User Provider(string table, string Email, string con)
        {
            return SqlHelper.Single<User>(con, "SELECT p.* FROM profiles p JOIN " + table + " l USING (profileID) WHERE lower(l.email) = lower(@Email) ORDER BY l.dateCreated", new { Email });
        }

        public void InsertUser(User User, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"INSERT INTO profiles (roleID, titleID, firstName, lastName, email, password, genderID,
                maritalStatusID, dateOfBirth, phone, profilePic, countryID, cityID, isActive, isDeleted) VALUES (@roleID, @titleID, @firstName,
                @lastName, @email, @password, @genderID, @maritalStatusID, @dateOfBirth, @phone, @profilePic, @countryID, @cityID, @isActive, @isDeleted)", User);
        }

        /// <summary>Updates the profile by profileID; a null password keeps the old one.</summary>
        public void UpdateUser(User User, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"UPDATE profiles SET roleID = @roleID, titleID = @titleID, firstName = @firstName,
                lastName = @lastName, email = @email, password = COALESCE(@password, password), genderID = @genderID, maritalStatusID = @maritalStatusID,
                dateOfBirth = @dateOfBirth, phone = @phone, profilePic = @profilePic, countryID = @countryID, cityID = @cityID, isActive = @isActive,
                isDeleted = @isDeleted WHERE profileID = @profileID", User);
        }

        public void UpdateProfilePic(int profileID, string ProfilePic, string connectionString)
        {
            SqlHelper.Execute(connectionString, "UPDATE profiles SET profilePic = @ProfilePic WHERE profileID = @profileID", new { profileID, ProfilePic });
        }

        public User GetUserByID(int profileID, string con)
        {
            return SqlHelper.Single<User>(con, "SELECT * FROM profiles WHERE profileID = @profileID", new { profileID });
        }

        /// <summary>The profile with that email (any case), or null.</summary>
        public User GetUserByEmail(string Email, string con)
        {
            return SqlHelper.Single<User>(con, ByEmail + " ORDER BY profileID", new { Email });
        }

        /// <summary>The profile with that email, or null; the password is not checked.</summary>
        public User Login(string Email, string con)
        {
            return GetUserByEmail(Email, con);
        }

        /// <summary>The profile with that email and password, or null.</summary>
        public User CheckCustomLogin(string Email, string Password, string con)
        {
            return SqlHelper.Single<User>(con, ByEmail + " AND password = @Password ORDER BY profileID", new { Email, Password });
        }

        /// <summary>The profile that signed up through Facebook with that email, or null.</summary>
        public User CheckFacebookLogin(string Email, string con)
        {
            return Provider("facebook_logins", Email, con);
        }

        /// <summary>The profile that signed up through Google with that email, or null.</summary>
        public User CheckGoogleLogin(string Email, string con)
        {
            return Provider("google_logins", Email, con);
        }

        /// <summary>Sets the password to newPass when pass is the current one; true when changed.</summary>
        public bool UpdatePassword(int ProfileID, string pass, string newPass, string connectionString)
        {
            return SqlHelper.Execute(connectionString, "UPDATE profiles SET password = @newPass WHERE profileID = @ProfileID AND password = @pass",
                new { ProfileID, pass, newPass }) > 0;
        }

        public void InsertUserRole(UserRole UserRole, string connectionString)
        {
            SqlHelper.Execute(connectionString, "INSERT INTO user_roles (roleName, isActive) VALUES (@roleName, @isActive)", UserRole);
        }

        public void UpdateUserRole(UserRole UserRole, string connectionString)
        {
            SqlHelper.Execute(connectionString, "UPDATE user_roles SET roleName = @roleName, isActive = @isActive WHERE roleID = @roleID", UserRole);
        }

        public void InsertSubscriptionEmail(SubscriptionEmail SubscriptionEmail, string connectionString)
        {
            SqlHelper.Execute(connectionString, "INSERT INTO subscription_emails (email, isActive) VALUES (@email, @isActive)", SubscriptionEmail);
        }

        /// <summary>The newsletter subscription with that email (any case), or null.</summary>
        public SubscriptionEmail CheckSubscriptionEmail(string Email, string con)
        {
            return SqlHelper.Single<SubscriptionEmail>(con, "SELECT * FROM subscription_emails WHERE lower(email) = lower(@Email) ORDER BY subscriptionEmailID", new { Email });
        }

        public void InsertContactUs(ContactUs ContactUs, string connectionString)
        {
            SqlHelper.Execute(connectionString, @"INSERT INTO contact_us (name, email, phone, subject, message, contactUsTypeID, contactUsStatusID)
                VALUES (@name, @email, @phone, @subject, @message, @contactUsTypeID, @contactUsStatusID)", ContactUs);
        }

        /// <summary>The profile's UserOffer for offer id CouponID, or null.</summary>
        public UserOffer CheckCouponExist(int CouponID, int ProfileID, string con)
        {
            return SqlHelper.Single<UserOffer>(con, "SELECT * FROM user_offers WHERE offerID = @CouponID AND profileID = @ProfileID ORDER BY userOfferID", new { CouponID, ProfileID });
        }
    }
}

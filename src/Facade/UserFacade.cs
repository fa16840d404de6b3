#region NameSpaces

using DAL.Helper;
using Entity;

#endregion NameSpaces

namespace ServiceLink.Facade
{
    /// <summary>
    /// Contains methods for users in database
    /// </summary>
    public class UserFacade
    {
        /// <summary>
        /// Most user calls go through this shared helper instance.
        /// </summary>
        private UserHelper UserHelper;

        /// <summary>
        /// Constarator
        /// </summary>
        public UserFacade()
        {
            UserHelper = new UserHelper();
        }
        #region User

        /// <summary>
        /// Inserts user in database
        /// </summary>
        /// <param name="User">User Model</param>
        /// <param name="connectionString">Database Connection</param>
        public void InsertUser(User User, string connectionString)
        {
            UserHelper.InsertUser(User, connectionString);
        }

        /// <summary>
        /// Updates user in data base against provided parameters
        /// </summary>
        /// <param name="User">User Model</param>
        /// <param name="connectionString">Database Connection</param>
        public void UpdateUser(User User, string connectionString)
        {
            UserHelper.UpdateUser(User, connectionString);
        }

        /// <summary>
        /// Updates user profile picture against provided parameters 
        /// </summary>
        /// <param name="profileID"></param>
        /// <param name="ProfilePic"></param>
        public void UpdateProfilePic(int profileID, string ProfilePic, string connectionString)
        {
            UserHelper.UpdateProfilePic(profileID, ProfilePic, connectionString);
        }

        /// <summary>
        /// Returns user info based on provided id
        /// </summary>
        /// <param name="profileID"></param>
        /// <param name="con">Database Connection</param>
        /// <returns></returns>
        public Entity.User GetUserByID(int profileID, string con)
        {
            return UserHelper.GetUserByID(profileID, con);
        }

        /// <summary>
        /// Returns user info based on provided email
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Entity.User GetUserByEmail(string Email, string con)
        {
            return UserHelper.GetUserByEmail(Email, con);
        }

        /// <summary>
        /// Returns user info for login
        /// </summary>
        /// <returns></returns>
        public Entity.User Login(string Email, string con)
        {
            // Login takes only the email and no password.
            return UserHelper.Login(Email, con);
        }

        /// <summary>
        /// Returns user info after verifying provided parameters
        /// </summary>
        /// <returns></returns>
        public Entity.User CheckCustomLogin(string Email, string Password, string con)
        {
            // The email and password go to the helper as given. Nothing is hashed or checked here.
            return UserHelper.CheckCustomLogin(Email, Password, con);
        }

        /// <summary>
        /// Returns user info after verifying provided parameters in fb table
        /// </summary>
        /// <returns></returns>
        public Entity.User CheckFacebookLogin( string Email, string con)
        {
            // This takes the email only; the lookup is done by the helper.
            return UserHelper.CheckFacebookLogin(Email, con);
        }

        /// <summary>
        /// Returns user info after verifying provided parameters in google table
        /// </summary>
        /// <returns></returns>
        public Entity.User CheckGoogleLogin( string Email, string con)
        {
            // This takes the email only, like CheckFacebookLogin.
            return UserHelper.CheckGoogleLogin( Email, con);
        }

        /// <summary>
        /// Updates user's password in database
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <param name="pass">Old Password</param>
        /// <param name="newPass">New Password</param>
        /// <returns></returns>
        public bool UpdatePassword(int ProfileID, string pass, string newPass, string connectionString)
        {
            // This uses a new UserHelper instead of the field, with the same arguments. The old
            // password is passed in beside the new one.
            return new UserHelper().UpdatePassword(ProfileID, pass, newPass, connectionString);
        }
        #endregion User

        #region UserRole

        /// <summary>
        /// Inserts user role in database
        /// </summary>
        /// <param name="UserRole">UserRole Model</param>
        /// <param name="connectionString">Database Connection</param>
        public void InsertUserRole(UserRole UserRole, string connectionString)
        {
            UserHelper.InsertUserRole(UserRole, connectionString);
        }

        /// <summary>
        /// Updates UserRole record in database against provided parameters
        /// </summary>
        /// <param name="UserRole"></param>
        /// <param name="connectionString"></param>
        public void UpdateRole(UserRole UserRole, string connectionString)
        {
            // The public name is UpdateRole, but it calls the helper's UpdateUserRole.
            UserHelper.UpdateUserRole(UserRole, connectionString);
        }

        #endregion UserRole

        #region  Subscription Email

        /// <summary>
        /// Inserts subscription email in database
        /// </summary>
        /// <param name="SubscriptionEmail">SubscriptionEmail Model</param>
        /// <param name="connectionString">Database Connection</param>
        public void InsertSubscriptionEmail(SubscriptionEmail SubscriptionEmail, string connectionString)
        {
            UserHelper.InsertSubscriptionEmail(SubscriptionEmail, connectionString);
        }

        /// <summary>
        /// Returns email against provided records
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Entity.SubscriptionEmail CheckSubscriptionEmail(string Email, string con)
        {
            // Use this to find an existing subscription before InsertSubscriptionEmail, since the
            // insert has no duplicate check in this layer.
            return UserHelper.CheckSubscriptionEmail(Email, con);
        }

        #endregion  Subscription Email

        #region Contact Us
        /// <summary>
        /// Inserts Contact Us records in Database 
        /// </summary>
        /// <param name="ContactUs"></param>
        /// <param name="connectionString"></param>
        public void InsertContactUs(Entity.ContactUs ContactUs, string connectionString)
        {
             UserHelper.InsertContactUs(ContactUs, connectionString);
        }
        #endregion Contact Us

        /// <summary>
        /// Checks a coupon by its ID for one profile. This differs from
        /// AdminFacade.CheckCouponExist, which looks a coupon up by its code.
        /// </summary>
        public UserOffer CheckCouponExist(int CouponID, int ProfileID, string con)
        {
            return UserHelper.CheckCouponExist(CouponID, ProfileID, con);
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Entity;
using Repository;
using System.Threading.Tasks;

namespace ServiceLink
{
    /// <summary>
    /// Thin async wrappers over Repository.Login that turn the repository's JSON text into entity
    /// objects or pass integer results through.
    /// </summary>
    public static class Login
    {
        /// <summary>
        /// login method
        /// </summary>
        /// <param name="loginRequest"></param>
        /// <returns></returns>
        public static async Task<SessionObject> LoginMethod(LoginRequestModel loginRequest)
        {
            // The repository returns the session as JSON text, and JsonHelper maps it onto
            // SessionObject.
            string result = await Repository.Login.LoginMethod(loginRequest);
            return JsonHelper.ToClass<SessionObject>(result);
        }


        /// <summary>
        /// Password change
        /// </summary>
        /// <param name="changePasswordRequest"></param>
        /// <returns></returns>
        public static async Task<int> ChangePassword(ChangePasswordModel changePasswordRequest)
        {
            // The integer comes straight from the repository and is not interpreted here. Callers
            // must know what each value means.
            return await Repository.Login.ChangePassword(changePasswordRequest);
        }


        /// <summary>
        /// Password Recovery
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static async Task<int> RecoverPassword(int UserID, string Password)
        {
            // UserID and Password are forwarded as given; nothing is checked in this layer.
            return await Repository.Login.RecoverPassword(UserID, Password);
        }


        /// <summary>
        /// login method
        /// </summary>
        /// <param name="loginRequest"></param>
        /// <returns></returns>
        public static async Task<ClientObject> LoginClient(LoginRequestModel loginRequest, bool isGoogle, bool isFacebook, string AppID)
        {
            // The JSON result is mapped onto ClientObject, not SessionObject, so client sessions
            // carry a different shape from staff sessions.
            string result = await Repository.Login.LoginClient(loginRequest, isGoogle, isFacebook, AppID);
            return JsonHelper.ToClass<ClientObject>(result);
        }


        /// <summary>
        /// Email Exist Check
        /// </summary>
        /// <param name="EmailID"></param>
        /// <returns></returns>
        public static async Task<int> CheckEmailExist(string EmailID)
        {
            // The integer is passed through unchanged, so callers compare it against the
            // repository's own values.
            return await Repository.Login.CheckEmailExist(EmailID);
        }

        /// <summary>
        /// method to get profile by email
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static async Task<Profile> GetUserByEMail(string email)
        {
            Profile Profile = new Profile();
            List<Profile> Profiles = new List<Profile>();
            // JObject.Parse requires the repository text to be a JSON object. An array, malformed
            // text or null input throws here instead of returning the empty Profile.
            JObject result = JObject.Parse(await Repository.Login.GetUserByEmail(email));
            if (result.Count > 0)
            {
                // The "Profile" token must exist and hold an array. If it is missing, SelectToken
                // returns null and ToString throws.
                Profiles = JsonHelper.ToClass<List<Profile>>(result.SelectToken("Profile").ToString());
                // Only the first profile is returned when several share the e-mail. An empty array
                // leaves the empty Profile.
                if (Profiles.Count > 0)
                    Profile = Profiles[0];
            }
            return Profile;
        }
    }
}

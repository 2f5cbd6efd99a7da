/*
 * Wraps login, Google sign-in, registration, password reset and session checks as calls through
 * WebServiceController to URLs built by ApiUrls. Login and registration return the raw response
 * text, reset maps it to PasswordResetResult, and the session check parses it into a JObject.
 * Exceptions are caught and replaced with a fixed failure JSON or the Error value.
 */
using lv.torvovio.shared;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace lv.torvovio.shared
{
    public static class AuthController
    {



        /// <summary>
        /// The username goes into the URL and the password into the form body under "pass";
        /// MakePostRequest returns "" on failure, so an empty string can come back as well as the
        /// fallback JSON.
        /// </summary>
        public static async Task <String> AttempLoginAsync(String username, String password) 
        {            
            try
            {
                var result = await WebServiceController.MakePostRequest(ApiUrls.Authenticate(username), new[] { new KeyValuePair<string, string>("pass", password) });                
                return result;
            }
            catch (Exception e)
            {
                return "{\"Success\": false, \"Message\": \"Something went wrong\", \"SessionID\": null}";
            }
        }

        /// <summary>
        /// All four values go into the URL from ApiUrls.GoogleAuthenticate and are sent as a GET
        /// with no body.
        /// </summary>
        public static async Task<String> AttemptGoogleLoginAsync(String email, String token, String firstName, String lastName)
        {
            try
            {
                var result = await WebServiceController.MakeGetRequestAsync(ApiUrls.GoogleAuthenticate(email, token, firstName, lastName));
                return result;
            }
            catch (Exception e)
            {
                return "{\"Success\": false, \"Message\": \"Something went wrong\", \"SessionID\": null}";
            }
        }

        public static async Task<String> AttemtRegisterAsync(String password, String email) 
        {
            try
            {
                var result = await WebServiceController.MakePostRequest(ApiUrls.Register(email), new[] { new KeyValuePair<string, string>("pass", password) });                                
                return result;
            }
            catch (Exception e)
            {
                // This fallback uses "statuss" and "description" keys, not the Success/Message
                // shape used by login.
                return "{\"statuss\": \"error\", \"description\": \"Something went wrong\"}";
            }
        }

        public static async Task<PasswordResetResult> ResetPasswordAsync(string email, string lang = null)
        {
            try
            {
                string result = await WebServiceController.MakeGetRequestAsync(ApiUrls.ResetPassword(email, lang));
                var obj = JObject.Parse(result);

                // A failed request yields "", so JObject.Parse throws; a reply without "statuss"
                // makes ToString throw. Either case returns Error.
                if (obj["statuss"].ToString() == "error")
                {
                    return PasswordResetResult.EmalNotRegistered;
                }

                return PasswordResetResult.Ok;
            }
            catch (Exception e)
            {
                return PasswordResetResult.Error;
            }
        }

        public enum PasswordResetResult
        {
            Ok,
            EmalNotRegistered,
            Error
        }
        
        /// <summary>
        /// The session id is sent as a PHPSESSID cookie. If the request fails, the empty reply
        /// makes Parse throw, and the fixed failure object is returned.
        /// </summary>
        public static async Task <JObject> AuthenticateUser(String PHPSESSID) {
            try
            {
                var result = await WebServiceController.MakeGetRequestAsync(ApiUrls.Authenticate(), PHPSESSID);
                return JObject.Parse(result);
            }
            catch (Exception e)
            {
                return JObject.Parse("{\"Success\": false, \"Message\": \"Something went wrong\", \"SessionID\": null}");
            }

        }
    }

}

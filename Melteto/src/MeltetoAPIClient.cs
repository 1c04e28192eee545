/*
 * Fetches an OAuth client-credentials token and posts JSON to the mobile endpoint with it.
 * UpdateToken stores the token and an expiry time, which MeltetoClientBase checks before each
 * post. PostToMobileEndpoint sends whatever AuthToken currently holds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;

namespace Melteto
{
    public class MeltetoAPIClient
    {
        public DateTime ExpiresAt { get; set; }
        public string AuthToken { get; private set; }

        public MeltetoAPIClient()
        {
        }

        /// <summary>
        /// If a key is missing, FirstOrDefault returns a default pair, so null is sent for that
        /// field. Any failure in the request or in parsing is caught. AuthToken and ExpiresAt then
        /// keep their old values, so the next post tries again.
        /// </summary>
        public void UpdateToken(IEnumerable<KeyValuePair<string, string>> clientKeys)
        {
            if (clientKeys == null) return;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    var collection = new NameValueCollection
                    {
                        { "grant_type", "client_credentials" },
                        { "client_id", clientKeys.FirstOrDefault(x => x.Key == "ClientID").Value },
                        { "client_secret", clientKeys.FirstOrDefault(x => x.Key == "ClientSecret").Value }
                    };

                    var respByte = wc.UploadValues(Config.AuthenticationEndpoint, collection);
                    var responseString = Encoding.Default.GetString(respByte);

                    var authObj = JsonConvert.DeserializeObject<AuthenticationObject>(responseString);

                    AuthToken = authObj.access_token;
                }

                // Expiry is always one hour from now and is not read from expires_in. It is set
                // only after the token has been stored.
                ExpiresAt = DateTime.Now.AddHours(1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts anything to the mobileSDK endpoint
        /// </summary>
        public void PostToMobileEndpoint(string content)
        {
            // Exceptions are not caught here; PostContentToApi catches them. Until an UpdateToken
            // call succeeds, the header is "Bearer " with a null token appended.
            using (var webClient = new WebClient())
            {
                webClient.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + AuthToken);
                webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                webClient.Encoding = Encoding.UTF8;
                
                webClient.UploadString(Config.MobileEndpoint, content);
            }
        }

        /// <summary>
        /// Used to deserialize tokens
        /// </summary>
        private class AuthenticationObject
        {
            public string access_token { get; set; }
            public string token_type { get; set; }
            public string expires_in { get; set; }
        }
    }
}

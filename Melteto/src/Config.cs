using System;

namespace Melteto
{
    public class Config
    {
        /// <summary>
        /// Fixed at compile time; changing it switches both the authentication and the mobile
        /// endpoints together. The environment variables MELTETO_AUTHENTICATION_ENDPOINT and
        /// MELTETO_MOBILE_ENDPOINT, when set and not empty, override each endpoint. Inside this
        /// namespace Environment is this enum; the process environment is System.Environment.
        /// </summary>
        private static readonly Environment _environment = Environment.Prod;

        public static string AuthenticationEndpoint
        {
            get
            {
                string setting = System.Environment.GetEnvironmentVariable("MELTETO_AUTHENTICATION_ENDPOINT");
                if (!string.IsNullOrEmpty(setting))
                {
                    return setting;
                }

                switch (_environment)
                {
                    case Environment.Prod: return "https://auth.vendor.example/oauth2/Token";
                    case Environment.Stage: return "https://auth.stage.vendor.example/oauth2/Token";
                    // Any value other than Prod or Stage falls back to the dev host.
                    default: return "https://auth.dev.vendor.example/oauth2/Token";
                }
            }
        }

        public static string MobileEndpoint
        {
            get
            {
                string setting = System.Environment.GetEnvironmentVariable("MELTETO_MOBILE_ENDPOINT");
                if (!string.IsNullOrEmpty(setting))
                {
                    return setting;
                }

                switch (_environment)
                {
                    case Environment.Prod: return "https://mobilesdk.vendor.example/v1";
                    case Environment.Stage: return "https://mobilesdk.stage.vendor.example/v1";
                    default: return "https://mobilesdk.dev.vendor.example/v1";
                }
            }
        }
    }
}

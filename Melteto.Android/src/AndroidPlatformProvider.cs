/*
 * Supplies device, app and push-state facts to the client through IPlatformProvider, reading
 * Android settings, package info, the notification manager and Firebase directly. Persistent state
 * lives in the app's default shared preferences under four keys: the saved version code, the last
 * device token, the last notification-enabled status and the tracking token. The change-checking
 * methods compare a live value with the stored one and write the new value only when they differ,
 * so a change is reported once and a repeat call with the same value returns false. The tracking
 * token is written when a notification is tapped and read back when an order is submitted.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Preferences;
using Android.Provider;
using Android.Support.V4.App;
using Firebase.Iid;
using Melteto.Android;
using Push.Models;

namespace Melteto.Android
{
    public class AndroidPlatformProvider : IPlatformProvider
    {
        private const string PREF_DEVICE_TOKEN_KEY = "device_token";
        private const string PREF_SUBSCRIPTION_STATUS_KEY = "subscription_status";
        private const string PREF_TRACKING_TOKEN_UID = "tracking_token_uid";

        public string GetHardwareID() 
        {
            return Settings.Secure.GetString(Application.Context.ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
        }

        public string GetAppVersion()
        {
            var context = Application.Context.ApplicationContext;
            var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            return info.VersionName;
        }

        public int GetOperatingSystem() 
        {
            return (int)AppEnumeration.OSTypeEnum.Android;
        }

        public string GetOperatingSystemVersion() 
        {
            return global::Android.OS.Build.VERSION.Release;
        }

        public bool GetSystemNotificationsEnabled()
        {
            var manager = NotificationManagerCompat.From(Application.Context);
            return manager.AreNotificationsEnabled();
        }

        public bool IsAppInstall() 
        {
            // Get the current version number and current saved version number
            var context = Application.Context.ApplicationContext;
            // VersionCode is the integer build number, not the VersionName string that
            // GetAppVersion returns.
            int currVersionCode = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
            var preferences = PreferenceManager.GetDefaultSharedPreferences(context);
            int savedVersionCode = preferences.GetInt("version_code", -1);

            // Check for first launch
            if (savedVersionCode == -1)
            {
                // First launch
                preferences.Edit().PutInt("version_code", currVersionCode).Apply();
                return true;
            }
            else 
            {
                // Check if app was updated since saved version
                if (currVersionCode > savedVersionCode)
                {
                    preferences.Edit().PutInt("version_code", currVersionCode).Apply();
                }
                // An update stores the newer code but still returns false, so only a launch with
                // no stored code counts as an install; e.g. saved 5 and current 7 writes 7 and
                // returns false. A lower current code leaves the stored value unchanged.
                return false;
            }
        }

        public int GetPlatformType()
        {
            return (int)AppEnumeration.PlatformType.Android;
        }

        public bool IsDeviceTokenChanged(string deviceToken)
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context.ApplicationContext);
            var currentDeviceToken = preferences.GetString(PREF_DEVICE_TOKEN_KEY, null);
            // deviceToken must not be null because Equals is called on it; a missing stored token
            // compares unequal, so the first token seen is stored and reported as changed.
            if (deviceToken.Equals(currentDeviceToken))
            {
                return false;
            }
            preferences.Edit().PutString(PREF_DEVICE_TOKEN_KEY, deviceToken).Apply();
            
            return true;
        }

        public string GetDeviceToken()
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context.ApplicationContext);
            return preferences.GetString(PREF_DEVICE_TOKEN_KEY, null);
        }

        public bool IsSubscriptionStatusChangedToEnabled()
        {
            var notificationsEnabled = GetSystemNotificationsEnabled();
            
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context.ApplicationContext);
            // With nothing stored the status defaults to enabled, so a first call with
            // notifications on returns false and writes nothing.
            var currentSubscriptionStatus = preferences.GetBoolean(PREF_SUBSCRIPTION_STATUS_KEY, true);

            if (notificationsEnabled == currentSubscriptionStatus)
            {
                return false;
            }
            
            preferences.Edit().PutBoolean(PREF_SUBSCRIPTION_STATUS_KEY, notificationsEnabled).Apply();
            
            // Only a disabled-to-enabled transition returns true; e.g. stored true with
            // notifications now off writes false and returns false, then a later call with them
            // back on writes true and returns true.
            if (currentSubscriptionStatus == false && notificationsEnabled == true) 
            {
                return true;
            }

            return false;
        }

        public string GetDeviceTokenFromProvider()
        {
            return FirebaseInstanceId.Instance.Token;
        }

        public void SaveTrackingTokenUID(string trackingTokenUID)
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context.ApplicationContext);
            preferences.Edit().PutString(PREF_TRACKING_TOKEN_UID, trackingTokenUID.ToString()).Apply();
        }

        public string GetTrackingTokenUID()
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context.ApplicationContext);
            return preferences.GetString(PREF_TRACKING_TOKEN_UID, null);
        }
    }
}

// A stand-in for the Android host (Mono.Android and the Support v4 library), not the real one: only
// the members that Melteto.Android calls, behaving as one device that the host code sets up.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static readonly ConditionalWeakTable<Context, SharedPreferences> Defaults = new ConditionalWeakTable<Context, SharedPreferences>();

        public static SharedPreferences GetDefaultSharedPreferences(Context context)
        {
            // There is one store per Context object here; on Android the default preferences
            // belong to the package and persist in a file, so every context of the app shares
            // them.
            return Defaults.GetValue(context, c => new SharedPreferences());
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                string value;
                resolver.SecureSettings.TryGetValue(name, out value);
                return value;
            }

            public static bool PutString(ContentResolver resolver, string name, string value)
            {
                // Always stores the value and returns true; on Android an ordinary app may not
                // write secure settings and gets a SecurityException.
                resolver.SecureSettings[name] = value;
                return true;
            }
        }
    }
}

namespace Android.Support.V4.App
{
    /// <summary>
    /// One manager per device: whether the app's notifications are on, and those shown, by id.
    /// </summary>
    public class NotificationManagerCompat
    {
        private static readonly ConditionalWeakTable<Context, NotificationManagerCompat> Managers = new ConditionalWeakTable<Context, NotificationManagerCompat>();

        public bool NotificationsEnabled { get; set; } = true;
        public Dictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification>();

        public static NotificationManagerCompat From(Context context)
        {
            return Managers.GetValue(context, c => new NotificationManagerCompat());
        }

        public bool AreNotificationsEnabled()
        {
            return NotificationsEnabled;
        }

        public void Notify(int id, Notification notification)
        {
            Shown[id] = notification;
        }
    }

    public class NotificationCompat
    {
        public const int PriorityHigh = 1;

        public class BigTextStyle
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string text)
            {
                Text = text;
                return this;
            }
        }

        public class Builder
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetContentTitle(string title) { _notification.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { _notification.ContentText = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetPriority(int priority) { _notification.Priority = priority; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetStyle(BigTextStyle style) { _notification.BigText = style.Text; return this; }

            public Notification Build()
            {
                return _notification;
            }
        }
    }
}

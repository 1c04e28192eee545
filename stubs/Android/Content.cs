// A stand-in for the Android host (Mono.Android), not the real one: only the members that
// Melteto.Android calls, behaving as one device that the host code sets up.
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// The device: its app's package, settings and the activities started on it.
    /// </summary>
    public class Context
    {
        public Context()
        {
            PackageManager = new PackageManager(this);
        }

        /// <summary>
        /// Returns this same object; on Android the application context is the process-wide one and
        /// can differ from the context it is asked on.
        /// </summary>
        public Context ApplicationContext
        {
            get { return this; }
        }

        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public PackageManager PackageManager { get; private set; }
        public string PackageName { get; set; }
        public List<Intent> StartedActivities { get; } = new List<Intent>();

        public void StartActivity(Intent intent)
        {
            // Only records the intent; Android would launch the activity.
            StartedActivities.Add(intent);
        }
    }

    /// <summary>
    /// Holds the device's secure settings, read and written through Settings.Secure.
    /// </summary>
    public class ContentResolver
    {
        internal Dictionary<string, string> SecureSettings { get; } = new Dictionary<string, string>();
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        NewTask = 0x10000000
    }

    public class Intent
    {
        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public List<string> Categories { get; } = new List<string>();
        public string Package { get; internal set; }
        public Type Component { get; private set; }
        public Bundle Extras { get; } = new Bundle();

        public Intent SetClass(Context packageContext, Type type)
        {
            // The package context is ignored here, while Android takes the package from it.
            Component = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, long value)
        {
            Extras.Values[name] = value;
            return this;
        }

        public Intent AddCategory(string category)
        {
            // Duplicates are kept in this list, whereas Android holds an intent's categories as a
            // set.
            Categories.Add(category);
            return this;
        }

        public override string ToString()
        {
            return "Intent { act=" + Action + " cat=[" + string.Join(", ", Categories) + "] pkg=" + Package + " }";
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; private set; }
        public string[] Categories { get; set; } = new string[0];
    }

    /// <summary>
    /// Preferences held in memory; edits are kept apart until Apply stores them.
    /// </summary>
    public class SharedPreferences
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public int GetInt(string key, int defValue) { return Get(key, defValue); }
        public string GetString(string key, string defValue) { return Get(key, defValue); }
        public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }

        private T Get<T>(string key, T defValue)
        {
            object value;
            return _values.TryGetValue(key, out value) ? (T)value : defValue;
        }

        public Editor Edit()
        {
            return new Editor(_values);
        }

        public class Editor
        {
            private readonly Dictionary<string, object> _target;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            internal Editor(Dictionary<string, object> target)
            {
                _target = target;
            }

            public Editor PutInt(string key, int value) { return Put(key, value); }
            public Editor PutString(string key, string value) { return Put(key, value); }
            public Editor PutBoolean(string key, bool value) { return Put(key, value); }

            private Editor Put(string key, object value)
            {
                // A null string is stored as null here, so GetString then returns null instead of
                // its default; on Android, putting null removes the key.
                _changes[key] = value;
                return this;
            }

            public void Apply()
            {
                foreach (var change in _changes)
                {
                    _target[change.Key] = change.Value;
                }
            }
        }
    }
}

namespace Android.Content.PM
{
    public class PackageInfo
    {
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    /// <summary>
    /// Knows the one app installed on its device: the package that the device's context names.
    /// </summary>
    public class PackageManager
    {
        private readonly Context _context;

        internal PackageManager(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// The app's version, set by the code that plays the host.
        /// </summary>
        public PackageInfo AppInfo { get; } = new PackageInfo();

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != _context.PackageName)
            {
                // Android throws PackageManager.NameNotFoundException here, not ArgumentException.
                throw new ArgumentException("Package not installed: " + packageName);
            }
            return AppInfo;
        }

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            if (packageName != _context.PackageName)
            {
                return null;
            }
            var intent = new Intent("android.intent.action.MAIN").AddCategory("android.intent.category.LAUNCHER");
            intent.Package = packageName;
            return intent;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public object Get(string key)
        {
            object value;
            Values.TryGetValue(key, out value);
            return value;
        }
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// The OS release, set by the code that plays the host.
            /// </summary>
            public static string Release { get; set; }
        }
    }
}

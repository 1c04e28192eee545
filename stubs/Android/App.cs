// A stand-in for the Android host (Mono.Android), not the real one: only the members that
// Melteto.Android calls, behaving as one device that the host code sets up.
using System;
using System.Linq;
using Android.Content;

namespace Android.App
{
    /// <summary>
    /// The running app. Context is the device, set by the code that plays the host.
    /// </summary>
    public class Application
    {
        public static Context Context { get; set; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000
    }

    /// <summary>
    /// An intent kept to be sent later to a service, with what it was given.
    /// </summary>
    public class PendingIntent
    {
        public Context Context { get; private set; }
        public int RequestCode { get; private set; }
        public Intent Intent { get; private set; }
        public PendingIntentFlags Flags { get; private set; }

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent { Context = context, RequestCode = requestCode, Intent = intent, Flags = flags };
        }

        /// <summary>
        /// Delivers the intent as Android would: to the service that it names, or else to the
        /// IntentService, in the loaded assemblies, with an IntentFilter that names the intent's action
        /// and holds every category of the intent. With no such service the intent reaches nothing.
        /// </summary>
        public void Send()
        {
            var android = typeof(IntentService).Assembly.GetName().Name;
            var service = Intent.Component ?? AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == android))
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(IntentService).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>()
                        .Any(f => f.Actions.Contains(Intent.Action) && Intent.Categories.All(f.Categories.Contains)));
            if (service != null)
            {
                ((IntentService)Activator.CreateInstance(service)).HandleIntent(Intent);
            }
        }
    }

    /// <summary>
    /// A shown notification, keeping what its builder was given.
    /// </summary>
    public class Notification
    {
        public string ChannelId { get; internal set; }
        public int SmallIcon { get; internal set; }
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public int Priority { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public string BigText { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    public abstract class IntentService
    {
        protected abstract void OnHandleIntent(Intent intent);

        internal void HandleIntent(Intent intent)
        {
            OnHandleIntent(intent);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Firebase.Iid;
using Melteto.Android;
using MeltetoServer;
using Newtonsoft.Json.Linq;
using Push.Models;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Melteto.Tests
{
    /// <summary>
    /// Plays the app and Android for one test: a fresh device, the back-end stand-in on a free
    /// loopback port, and the endpoint settings pointed at it.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        public const string ClientID = "test-id";
        public const string ClientSecret = "test-secret";

        public Context Device { get; } = new Context { PackageName = "com.shop.app" };
        public BackEnd Server { get; }

        public Host(bool notificationsEnabled = true)
        {
            Device.PackageManager.AppInfo.VersionName = "2.1.0";
            Device.PackageManager.AppInfo.VersionCode = 21;
            Settings.Secure.PutString(Device.ContentResolver, Settings.Secure.AndroidId, "android-id-1");
            Build.VERSION.Release = "13";
            NotificationManagerCompat.From(Device).NotificationsEnabled = notificationsEnabled;
            FirebaseInstanceId.Instance.Token = "firebase-token";
            Application.Context = Device;

            // Binding to port 0 lets the OS choose a free loopback port; the listener is stopped
            // at once so that BackEnd can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Server = new BackEnd(prefix, ClientID, ClientSecret);
            // These variables are process-wide, so each new Host overwrites the values set by the
            // previous one.
            System.Environment.SetEnvironmentVariable("MELTETO_AUTHENTICATION_ENDPOINT", prefix + "oauth2/Token");
            System.Environment.SetEnvironmentVariable("MELTETO_MOBILE_ENDPOINT", prefix + "v1");
        }

        public MeltetoClient NewClient(string secret = ClientSecret)
        {
            return new MeltetoClient(new MeltetoCredentials(ClientID, secret));
        }

        /// <summary>
        /// The events recorded since the last call, so each step of a test sees only its own.
        /// </summary>
        public List<AppEventDto> NewEvents()
        {
            // Example: with four events recorded and _seen at 0, this returns all four and sets
            // _seen to 4; a later call after two more events returns only those two.
            var events = Server.Events.Skip(_seen).ToList();
            _seen = Server.Events.Count;
            return events;
        }

        private int _seen;

        public static JObject Payload(AppEventDto appEvent)
        {
            return JObject.Parse(appEvent.ActionInformationJson);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}

/*
 * Android entry point of the SDK: a client subclass that wires an IPlatformProvider into
 * MeltetoClientBase and exposes itself through a static Instance that the Firebase services, the
 * click service and order submission call into. Most overrides forward straight to the base; the
 * Android-specific parts are the channel ID and small-icon resource used when notifications are
 * built, and the enable switch that maps to registering or unsubscribing. A client must be
 * constructed before any of those callers run, since they dereference Instance.
 */
using System;
using Melteto.Android.Models;
using Newtonsoft.Json;
using Android.App;
using Android.OS;
using Application = Android.App.Application;
using Android.Support.V4.App;
using Android.Content;
using Android.Content.PM;

namespace Melteto.Android
{
    public class MeltetoClient : MeltetoClientBase
    {
        /// <summary>
        /// Set by each constructor call, so Instance returns the most recently constructed client;
        /// null until one is constructed.
        /// </summary>
        protected static MeltetoClient _instance = null;
        private static readonly object padlock = new object();
        MeltetoCredentials _credentials;
        /// <summary>
        /// Static, so the channel is shared by every client and read by the notification service
        /// without an instance.
        /// </summary>
        private static string _channelID = "";
        /// <summary>
        /// Drawable resource ID for the notification small icon; stored as long and narrowed to int
        /// when a notification is built.
        /// </summary>
        private long _icon;

        private IPlatformProvider _provider;

        public static MeltetoClient Instance
        {
            get
            {
                return _instance;
            }
        }

        public MeltetoClient(MeltetoCredentials credentials) : this(credentials, new AndroidPlatformProvider())
        {
        }

        public MeltetoClient(MeltetoCredentials credentials, IPlatformProvider provider) : base(credentials, provider)
		{
            _credentials = credentials;
            _provider = provider;
            _instance = this;
		}

        public static string GetChannelID()
        {
            return _channelID;
        }

        public override void EnableOrDisableAppNotifications(bool enable)
        {
            if (enable)
            {
                // Re-registers with the token last stored by the provider and forces the
                // subscription, rather than fetching a fresh token from Firebase.
                RegisterDevice(_provider.GetDeviceToken(), true);
            }
            else
            {
                UnsubscribeDevice();
            }
        }

        public override string GetHardwareID()
        {
            return _provider.GetHardwareID();
        }

        public long GetIcon()
        {
            return _icon;
        }

        public override void OnAppInstall()
        {
            base.OnAppInstall();
        }

        public override void OnEnterBackground()
        {
            base.OnEnterBackground();
        }

        public override void OnEnterForeground()
        {
            base.OnEnterForeground();
        }

        public override void OnNotificationClick(long pushsendID, string trackingTokenUID)
        {
            base.OnNotificationClick(pushsendID, trackingTokenUID);
        }

        public override void OnOrderSubmission(Object order)
        {
            base.OnOrderSubmission(order);
        }

        public override void RegisterDevice(string deviceToken)
        {
            // The single-argument form, used on token refresh, does not force a subscription.
            RegisterDevice(deviceToken, false);
        }

        public override void RegisterDevice(string deviceToken, bool forceSubscribe)
        {
            base.RegisterDevice(deviceToken, forceSubscribe);
        }

        public override void RegisterDeviceInformation()
        {
            base.RegisterDeviceInformation();
        }

        public void SetChannelID(string channel)
        {
            _channelID = channel;
        }

        public void SetIcon(long icon)
        {
            _icon = icon;
        }

        public override void SetProfileFields(int segmentationAction, string email, string firstName, string lastName, long phoneNumber, string birthday, string postalCode)
        {
            base.SetProfileFields(segmentationAction, email, firstName, lastName, phoneNumber, birthday, postalCode);
                
        }

        public override void UnsubscribeDevice()
        {
            base.UnsubscribeDevice();
        }

    }

    public class MeltetoCredentials : MeltetoCredentialsBase
    {
        public MeltetoCredentials(string clientID, string clientSecret) : base(clientID, clientSecret) { }
    }

}

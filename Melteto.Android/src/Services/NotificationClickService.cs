/*
 * Handles a notification tap by reading the send ID from the intent, storing a new tracking token
 * for later order submission, opening the app's launch activity and reporting the click with that
 * same token.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Melteto.Android.Constants;

namespace Melteto.Android.Services
{
    [Service(Enabled = true, Exported = false, Name = "com.melteto.android.sdk.NotificationClickService")]
    [IntentFilter(new[] { Intents.ReceiverEvent })]
    public class NotificationClickService : IntentService
    {
        protected override void OnHandleIntent(Intent intent)
        {
            // If the extra cannot be parsed, TryParse leaves pushsendID at 0 and the click is
            // still reported.
            long.TryParse(intent.Extras.Get(Variables.PushSendID).ToString(), out long pushsendID);

            Guid trackingTokenUID = Guid.NewGuid();
            AndroidPlatformProvider provider = new AndroidPlatformProvider();
            // Each tap overwrites the previous token, so a later order is attributed to the latest
            // tap.
            provider.SaveTrackingTokenUID(trackingTokenUID.ToString());

            PackageManager pm = Application.Context.PackageManager;
            Intent launchIntent = pm.GetLaunchIntentForPackage(Application.Context.PackageName);
            Application.Context.StartActivity(launchIntent);

            MeltetoClient.Instance.OnNotificationClick(pushsendID, trackingTokenUID.ToString());
        }
    }
}

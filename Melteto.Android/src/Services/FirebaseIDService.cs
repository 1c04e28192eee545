/*
 * Responds to Firebase instance-ID token refreshes by passing the new token to the client's
 * single-argument RegisterDevice, which registers without forcing a subscription; the client must
 * already exist.
 */
using Android.App;
using Android.Content;

using Firebase.Iid;
using Melteto.Android.Constants;
using Melteto.Android;

namespace Melteto.Android.Services
{
    [Service(Enabled = true, Exported = false, Name = "com.melteto.android.sdk.FirebaseIDService")]
    [IntentFilter(new[] { Intents.FirebaseIDServiceEvent })]
    public class FirebaseIDService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;

            MeltetoClient.Instance.RegisterDevice(refreshedToken);
        }
    }
}

/*
 * Intent action strings used by the services' intent filters and by the notification tap intent,
 * which NotificationClickService receives through ReceiverEvent.
 */
namespace Melteto.Android.Constants
{
    internal static class Intents
    {
        public const string FirebaseMessagingEvent = "com.google.firebase.MESSAGING_EVENT";
        public const string GCMMessagingEvent = "com.google.android.c2dm.intent.RECEIVE";
        public const string FirebaseIDServiceEvent = "com.google.firebase.INSTANCE_ID_EVENT";
        public const string ReceiverEvent = "com.melteto.intent.NOTIFICATION_CLICK";
    }
}

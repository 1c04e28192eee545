/*
 * Turns each incoming Firebase data message into a local notification whose tap starts
 * NotificationClickService with the message's send ID. OnMessageReceived expects a "message" entry
 * holding JSON with Title and Body and a "sendID" entry holding an integer. sendNotification then
 * builds the tap intent, a one-shot pending intent and the notification, using the channel and
 * icon configured on MeltetoClient.
 */
using System;
using Android.App;
using Android.Content;
using Android.Support.V4.App;

using Android.OS;
using Firebase.Messaging;

using static Android.Support.V4.App.NotificationCompat;
using AndroidApp = Android.App.Application;
using Melteto.Android.Constants;
using Newtonsoft.Json;
using Melteto.Android.Models;


namespace Melteto.Android.Services
{
    [Service(Enabled = true, Exported = false, Permission = "com.google.android.c2dm.permission.SEND", Name = "com.melteto.android.sdk.notificationservice")]
    [IntentFilter(new[] {Intents.FirebaseMessagingEvent, Intents.GCMMessagingEvent})]
    public class Notification : FirebaseMessagingService
    {
        public Notification()
        {
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            // Only the data-payload fields of the message are read here.
            string data = message.Data["message"];
            MessageDTO messageData = JsonConvert.DeserializeObject<MessageDTO>(data);
            
            long sendId = Convert.ToInt64(message.Data["sendID"]);
            sendNotification(messageData.Body, messageData.Title, sendId);
        }

        public void sendNotification(string messageBody, string messageTitle, long pushSendID)
        {
            // The intent names NotificationClickService and carries the send ID as an extra.
            // The package category ties it to this app.
            var intent = new Intent("android.intent.action.MAIN");
			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			intent.SetAction(Intents.ReceiverEvent);
			intent.SetClass(AndroidApp.Context, typeof(NotificationClickService));
            intent.PutExtra(Variables.PushSendID, pushSendID);
			intent.AddCategory(AndroidApp.Context.PackageName);
            
            // The send ID is used as both the request code and the notification ID, so each send
            // gets its own notification. IDs above int.MaxValue keep their low 32 bits.
            int idInt = unchecked((int)pushSendID);
			// OneShot means this pending intent can be sent only once.
			var pendingIntent = PendingIntent.GetService(AndroidApp.Context, idInt, intent, PendingIntentFlags.OneShot);
            
            string channelID = MeltetoClient.GetChannelID();
			var notificationManager = NotificationManagerCompat.From(AndroidApp.Context);
			var notificationBuilder = new NotificationCompat.Builder(AndroidApp.Context, channelID)
									.SetSmallIcon(Convert.ToInt32(MeltetoClient.Instance.GetIcon()))
									.SetContentTitle(messageTitle)
									.SetContentText(messageBody)
									.SetAutoCancel(true)
									.SetPriority(NotificationCompat.PriorityHigh)
						    		.SetContentIntent(pendingIntent)
									.SetStyle(new NotificationCompat.BigTextStyle().BigText(messageBody));

			// Posting with an ID already in use replaces that notification, so two sends whose IDs
			// share the same low 32 bits show only the later one.
			notificationManager.Notify(idInt, notificationBuilder.Build());
		}
	}
}

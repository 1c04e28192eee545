using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Firebase.Iid;
using Firebase.Messaging;
using Melteto.Android;
using Melteto.Android.OrderTracking;

namespace Example
{
    /// <summary>
    /// Plays the host's part on the Android stand-in: sets the device up, then drives the client as an
    /// app, Firebase and a tap would. The back-end stand-in prints the events.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var device = new Context { PackageName = "com.example.shop" };
            device.PackageManager.AppInfo.VersionName = "1.4.0";
            device.PackageManager.AppInfo.VersionCode = 14;
            Settings.Secure.PutString(device.ContentResolver, Settings.Secure.AndroidId, "example-android-id");
            Build.VERSION.Release = "13";
            NotificationManagerCompat.From(device).NotificationsEnabled = true;
            FirebaseInstanceId.Instance.Token = "example-firebase-token";
            Application.Context = device;

            // args[0] is the client ID and args[1] the secret; with fewer than two arguments this
            // line throws IndexOutOfRangeException.
            var client = new MeltetoClient(new MeltetoCredentials(args[0], args[1]));
            client.SetChannelID("shop-offers");
            client.SetIcon(17);
            client.OnEnterForeground();

            // The data mimics a Firebase push: message holds the title and body as JSON, and
            // sendID, 1001 here, becomes the id under which the notification is shown, as the
            // tests check with 42.
            new Melteto.Android.Services.Notification().OnMessageReceived(new RemoteMessage(new Dictionary<string, string>
            {
                { "message", "{\"Title\":\"Winter sale\",\"Body\":\"Everything half price today.\"}" },
                { "sendID", "1001" }
            }));
            foreach (var shown in NotificationManagerCompat.From(device).Shown)
            {
                Console.WriteLine("notification " + shown.Key + ": " + shown.Value.ContentTitle + " / " + shown.Value.ContentText
                    + " (channel " + shown.Value.ChannelId + ", icon " + shown.Value.SmallIcon + ")");
                // Sending the content intent stands in for a tap; the next loop lists the activity
                // that the tap starts.
                shown.Value.ContentIntent.Send();
            }
            foreach (var activity in device.StartedActivities)
            {
                Console.WriteLine("activity started: " + activity);
            }

            client.SetProfileFields(Enums.SegmentationActionUpdate(), "ann@example.com", "Ann", "Lee", 5550100, "1990-04-05", "12345");

            var address = new MeltetoAddress { FirstName = "Ann", LastName = "Lee", Address1 = "1 Main St", City = "Springfield", ZipCode = "12345", Country = "US" };
            var order = new MeltetoOrder { OrderNumber = "A-1001", Email = "ann@example.com", OrderTotal = 45.5, Status = Enums.StatusPending() };
            order.SetShippingAddress(address);
            order.SetBillingAddress(address);
            order.AddItem(new MeltetoItem { OrderNumber = "A-1001", Sku = "SKU-1", Price = 20, Quantity = 2, ItemTotal = 40 });
            order.AddItem(new MeltetoItem { OrderNumber = "A-1001", Sku = "SKU-2", Price = 5.5, Quantity = 1, ItemTotal = 5.5 });
            order.SubmitOrder();

            // Turning notifications off and back on sends an unsubscribe and then a subscribe with
            // the stored device token.
            client.EnableOrDisableAppNotifications(false);
            client.EnableOrDisableAppNotifications(true);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Firebase.Iid;
using Firebase.Messaging;
using Melteto.Android;
using Melteto.Android.OrderTracking;
using Melteto.Android.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melteto.Tests
{
    /// <summary>
    /// One test a job, each run through MeltetoClient on the device and back-end stand-ins.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Projects each event to its action so that a whole sequence, order included, is compared
        /// in one Assert.Equal.
        /// </summary>
        private static int?[] Actions(IEnumerable<Push.Models.AppEventDto> events)
        {
            return events.Select(e => e.EventAction).ToArray();
        }

        [Fact]
        public void FirstForegroundSendsInitializeInstallSubscribeAndSessionOnce()
        {
            using (var host = new Host())
            {
                host.NewClient().OnEnterForeground();
                var events = host.NewEvents();
                // A first foreground on a new device sends actions 1, 0, 5 and 8 in that order,
                // and the single token request shows that the four events share one bearer token.
                Assert.Equal(new int?[] { 1, 0, 5, 8 }, Actions(events));
                Assert.Equal(1, host.Server.TokenRequests);
                Assert.All(events, e => Assert.Equal("android-id-1", e.HardwareID));
                Assert.All(events, e => Assert.Equal(0, e.PlatformType));
                // Index 2 is the action 5 event; its DeviceToken is the Firebase token that Host
                // set.
                Assert.Equal("firebase-token", events[2].DeviceToken);
                // The first event's payload carries DeviceInformation built from the values Host
                // put on the device: version name 2.1.0 and release 13, with OSType 0.
                var device = Host.Payload(events[0])["DeviceInformation"];
                Assert.Equal("2.1.0", (string)device["AppVersionNumber"]);
                Assert.Equal(0, (int)device["OSType"]);
                Assert.Equal("13", (string)device["OSVersion"]);

                // Foregrounding the same instance again sends nothing, while a newly built client
                // on the same device sends only actions 1 and 8, so 0 and 5 are not repeated.
                MeltetoClient.Instance.OnEnterForeground();
                Assert.Empty(host.NewEvents());

                host.NewClient().OnEnterForeground();
                Assert.Equal(new int?[] { 1, 8 }, Actions(host.NewEvents()));
            }
        }

        [Fact]
        public void NotificationsOffSendNullTokensAndTurningThemBackOnSubscribes()
        {
            using (var host = new Host(notificationsEnabled: false))
            {
                host.NewClient().OnEnterForeground();
                var off = host.NewEvents();
                // With notifications off, the first foreground leaves out action 5, and every
                // event's token is null.
                Assert.Equal(new int?[] { 1, 0, 8 }, Actions(off));
                Assert.All(off, e => Assert.Null(e.DeviceToken));

                NotificationManagerCompat.From(host.Device).NotificationsEnabled = true;
                host.NewClient().OnEnterForeground();
                var on = host.NewEvents();
                // After notifications are switched on, a new client sends 5 before 1 and again
                // before 8; the test reads the token from the second 5, at index 2.
                Assert.Equal(new int?[] { 5, 1, 5, 8 }, Actions(on));
                Assert.Equal("firebase-token", on[2].DeviceToken);
            }
        }

        [Fact]
        public void DeviceTokenSubscribesWhenNewOrForced()
        {
            using (var host = new Host())
            {
                var client = host.NewClient();
                // The angle brackets and the space are stripped, so "<ab cd>" is sent and stored
                // as "abcd".
                client.RegisterDevice("<ab cd>");
                var subscribe = Assert.Single(host.NewEvents());
                Assert.Equal(5, subscribe.EventAction);
                Assert.Equal("abcd", subscribe.DeviceToken);
                Assert.Equal("abcd", new AndroidPlatformProvider().GetDeviceToken());

                // Registering the already stored token again sends nothing, and so does
                // registering a whitespace-only token.
                client.RegisterDevice("abcd");
                client.RegisterDevice(" ");
                Assert.Empty(host.NewEvents());

                // Passing true forces the subscribe even though the token is unchanged.
                client.RegisterDevice("abcd", true);
                Assert.Equal("abcd", Assert.Single(host.NewEvents()).DeviceToken);

                FirebaseInstanceId.Instance.Token = "rotated-token";
                // A token refresh reads the new token from FirebaseInstanceId and subscribes it in
                // one event.
                new FirebaseIDService().OnTokenRefresh();
                subscribe = Assert.Single(host.NewEvents());
                Assert.Equal(5, subscribe.EventAction);
                Assert.Equal("rotated-token", subscribe.DeviceToken);
            }
        }

        [Fact]
        public void DisablingNotificationsUnsubscribesAndEnablingSubscribesTheStoredToken()
        {
            using (var host = new Host())
            {
                var client = host.NewClient();
                client.RegisterDevice("abcd");
                // Drops the subscribe event from registration so that the next checks see only the
                // events from the toggle.
                host.NewEvents();

                client.EnableOrDisableAppNotifications(false);
                var unsubscribe = Assert.Single(host.NewEvents());
                Assert.Equal(6, unsubscribe.EventAction);
                // The unsubscribe event carries no token; the later subscribe restores abcd from
                // storage.
                Assert.Null(unsubscribe.DeviceToken);

                client.EnableOrDisableAppNotifications(true);
                var subscribe = Assert.Single(host.NewEvents());
                Assert.Equal(5, subscribe.EventAction);
                Assert.Equal("abcd", subscribe.DeviceToken);
            }
        }

        [Fact]
        public void ProfileFieldsFollowADueSessionAndSendZeroPhoneAndEmptyBirthdayAsNull()
        {
            using (var host = new Host())
            {
                var client = host.NewClient();
                client.SetProfileFields(Melteto.Android.Enums.SegmentationActionOverwrite(), "ann@shop.test", "Ann", "Lee", 5550100, "1990-04-05", "12345");
                var events = host.NewEvents();
                // Profile fields sent by a client that has not yet sent a session follow a session
                // event, 8 then 4; SegmentationActionOverwrite is sent as 1, and the birthday
                // string is parsed to a date.
                Assert.Equal(new int?[] { 8, 4 }, Actions(events));
                var fields = Host.Payload(events[1]);
                Assert.Equal(1, (int)fields["SegmentationAction"]);
                Assert.Equal("ann@shop.test", (string)fields["EmailAddress"]);
                Assert.Equal("Ann", (string)fields["FirstName"]);
                Assert.Equal("Lee", (string)fields["LastName"]);
                Assert.Equal(5550100, (long)fields["PhoneNumber"]);
                Assert.Equal(new DateTime(1990, 4, 5), (DateTime)fields["Birthday"]);
                Assert.Equal("12345", (string)fields["PostalCode"]);

                // No session is due now, so only the fields event is sent; a phone number of 0 and
                // an empty birthday both go out as JSON null.
                client.SetProfileFields(Melteto.Android.Enums.SegmentationActionUpdate(), "ann@shop.test", "Ann", "Lee", 0, "", "12345");
                fields = Host.Payload(Assert.Single(host.NewEvents()));
                Assert.Equal(JTokenType.Null, fields["PhoneNumber"].Type);
                Assert.Equal(JTokenType.Null, fields["Birthday"].Type);
            }
        }

        /// <summary>
        /// Hands the notification service a push as Firebase does and returns what the device shows.
        /// </summary>
        private static KeyValuePair<int, global::Android.App.Notification> ReceivePush(Host host, string sendID)
        {
            new Notification().OnMessageReceived(new RemoteMessage(new Dictionary<string, string>
            {
                { "message", "{\"Title\":\"Sale\",\"Body\":\"Half price today\"}" },
                { "sendID", sendID }
            }));
            // Assert.Single holds because each Host has a new Context, and so a new notification
            // manager with nothing shown yet.
            return Assert.Single(NotificationManagerCompat.From(host.Device).Shown);
        }

        [Fact]
        public void PushShowsANotificationWhoseTapOpensTheAppAndSendsClick()
        {
            using (var host = new Host())
            {
                var client = host.NewClient();
                client.SetChannelID("offers");
                client.SetIcon(17);

                // sendID 42 becomes the notification id, and the channel and icon come from the
                // client's earlier SetChannelID and SetIcon calls.
                var shown = ReceivePush(host, "42");
                Assert.Equal(42, shown.Key);
                Assert.Equal("Sale", shown.Value.ContentTitle);
                Assert.Equal("Half price today", shown.Value.ContentText);
                Assert.Equal("offers", shown.Value.ChannelId);
                Assert.Equal(17, shown.Value.SmallIcon);

                shown.Value.ContentIntent.Send();
                Assert.Equal("com.shop.app", Assert.Single(host.Device.StartedActivities).Package);
                var click = Assert.Single(host.NewEvents());
                Assert.Equal(7, click.EventAction);
                Assert.Equal(42, (long)Host.Payload(click)["PushSendID"]);
                Assert.Equal(new AndroidPlatformProvider().GetTrackingTokenUID(), (string)Host.Payload(click)["TrackingTokenUID"]);
            }
        }

        /// <summary>
        /// Sets every public string property to the prefix plus its own name, for example
        /// OrderNumber to order-OrderNumber, so each string sent is distinct and a field mapped to
        /// the wrong name fails the comparison.
        /// </summary>
        private static T Filled<T>(string prefix) where T : new()
        {
            var value = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                property.SetValue(value, prefix + property.Name);
            }
            return value;
        }

        private static void AssertStringsSent(object source, JToken sent)
        {
            // ShipDate is left out because it is sent as a parsed date or as null rather than as
            // the string.
            foreach (var property in source.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.Name != "ShipDate"))
            {
                Assert.Equal(property.GetValue(source), (string)sent[property.Name]);
            }
        }

        [Fact]
        public void OrderSendsEveryFieldMappedWithTheTapsTrackingToken()
        {
            using (var host = new Host())
            {
                host.NewClient();
                // Tapping a push first gives the device a tracking token, which the order must
                // carry; the click event is then discarded.
                ReceivePush(host, "7").Value.ContentIntent.Send();
                var trackingToken = new AndroidPlatformProvider().GetTrackingTokenUID();
                Assert.NotNull(trackingToken);
                host.NewEvents();

                var order = Filled<MeltetoOrder>("order-");
                // An unparsable ship date must be sent as null; DiscountTotal and ItemTotal are
                // never set and also go out as null.
                order.ShipDate = "not a date";
                order.HandlingTotal = 1.25;
                order.TaxTotal = 2.5;
                order.OrderTotal = 30;
                order.ShippingTotal = 4.75;
                order.DiscountType = Melteto.Android.Enums.DiscountTypeCoupon();
                order.Status = Melteto.Android.Enums.StatusShipped();
                order.SetShippingAddress(Filled<MeltetoAddress>("ship-"));
                order.SetBillingAddress(Filled<MeltetoAddress>("bill-"));
                var item = Filled<MeltetoItem>("item-");
                item.ShipDate = "2026-12-24";
                item.Price = 10;
                item.Quantity = 2;
                item.ItemTotal = 20;
                item.DiscountType = Melteto.Android.Enums.DiscountTypePromotion();
                item.Status = Melteto.Android.Enums.StatusPending();
                order.AddItem(item);
                // A second item with only a SKU and an unparsable date checks that its unset price
                // and its ship date are sent as null.
                order.AddItem(new MeltetoItem { Sku = "free", ShipDate = "soon" });
                order.SubmitOrder();

                var sent = Assert.Single(host.NewEvents());
                Assert.Equal(9, sent.EventAction);
                var dto = Host.Payload(sent);
                AssertStringsSent(order, dto);
                AssertStringsSent(order.ShippingAddress, dto["ShippingAddress"]);
                AssertStringsSent(order.BillingAddress, dto["BillingAddress"]);
                Assert.Equal(1.25m, (decimal)dto["HandlingTotal"]);
                Assert.Equal(2.5m, (decimal)dto["TaxTotal"]);
                Assert.Equal(30m, (decimal)dto["OrderTotal"]);
                Assert.Equal(4.75m, (decimal)dto["ShippingTotal"]);
                Assert.Equal(JTokenType.Null, dto["DiscountTotal"].Type);
                Assert.Equal(JTokenType.Null, dto["ItemTotal"].Type);
                // DiscountTypeCoupon is sent as 6 and StatusShipped as 7; for the item,
                // DiscountTypePromotion is 3 and StatusPending is 4.
                Assert.Equal(6, (int)dto["DiscountType"]);
                Assert.Equal(7, (int)dto["Status"]);
                Assert.Equal(JTokenType.Null, dto["ShipDate"].Type);
                Assert.Equal(trackingToken, (string)dto["TrackingTokenUID"]);

                var items = (JArray)dto["Items"];
                Assert.Equal(2, items.Count);
                AssertStringsSent(item, items[0]);
                Assert.Equal(10m, (decimal)items[0]["Price"]);
                Assert.Equal(JTokenType.Null, items[0]["DiscountedPrice"].Type);
                Assert.Equal(2, (int)items[0]["Quantity"]);
                Assert.Equal(20m, (decimal)items[0]["ItemTotal"]);
                Assert.Equal(3, (int)items[0]["DiscountType"]);
                Assert.Equal(4, (int)items[0]["Status"]);
                Assert.Equal(new DateTime(2026, 12, 24), (DateTime)items[0]["ShipDate"]);
                Assert.Equal(JTokenType.Null, items[1]["ShipDate"].Type);
                Assert.Equal(JTokenType.Null, items[1]["Price"].Type);

                // An order with no addresses or items still sends both addresses as objects and an
                // empty Items array.
                new MeltetoOrder { OrderNumber = "bare" }.SubmitOrder();
                var bare = Host.Payload(Assert.Single(host.NewEvents()));
                Assert.Equal(JTokenType.Object, bare["ShippingAddress"].Type);
                Assert.Equal(JTokenType.Object, bare["BillingAddress"].Type);
                Assert.Empty(bare["Items"]);
            }
        }

        [Fact]
        public void RefusedCredentialsLoseEventsWithoutException()
        {
            using (var host = new Host())
            {
                var client = host.NewClient("wrong-secret");
                client.OnEnterForeground();
                client.RegisterDevice("abcd");
                // The client asked for a token and got 401, yet no event was recorded, and since
                // the test completes, no exception escaped the calls.
                Assert.True(host.Server.TokenRequests > 0);
                Assert.Empty(host.Server.Events);
            }
        }
    }
}

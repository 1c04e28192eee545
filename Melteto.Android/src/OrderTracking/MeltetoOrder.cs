/*
 * Order record implementing IOrder that the host app fills in and then submits. Addresses are held
 * in object properties set through the typed setters, and items accumulate through AddItem.
 * SubmitOrder stamps the order with the tracking token from the last notification tap and the
 * local time, then hands it to the client's OnOrderSubmission.
 */
using Melteto.OrderTrackingInterfaces;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Melteto.Android;

namespace Melteto.Android.OrderTracking
{
    public class MeltetoOrder : IOrder
    {
        public string OrderNumber { get; set; }
        public string Email { get; set; }
        public string CustomerNumber { get; set; }
        public double HandlingTotal { get; set; }
        public string DiscountDescription { get; set; }
        public double DiscountTotal { get; set; }
        public int DiscountType { get; set; }
        public double TaxTotal { get; set; }
        public double OrderTotal { get; set; }
        public string CouponCode { get; set; }
        public int Status { get; set; }
        public Object ShippingAddress { get; set; }
        public string ShippingMethod { get; set; }
        public double ShippingTotal { get; set; }
        public string ShipDate { get; set; }
        public string TrackingNumber { get; set; }
        public Object BillingAddress { get; set; }
        public List<IItem> Items { get; set; }
        public double ItemTotal { get; set; }
        public string StoreNumber { get; set; }
        public string AssociateID { get; set; }
        public string Meta1 { get; set; }
        public string Meta2 { get; set; }
        public string Meta3 { get; set; }
        public string Meta4 { get; set; }
        public string Meta5 { get; set; }
        public Guid? TrackingTokenUID { get; set; }
        public DateTime DateEntered { get; set; }

        public void SetShippingAddress(MeltetoAddress address)
        {
            this.ShippingAddress = address;
        }

        public void SetBillingAddress(MeltetoAddress address)
        {
            this.BillingAddress = address;
        }

        public void AddItem(MeltetoItem item)
        {
            // Items starts null and the list is created on the first AddItem, so an order with no
            // items is submitted with Items null.
            if (this.Items == null)
            {
                this.Items = new List<IItem>();
            }
            this.Items.Add(item);
        }

        /// <summary>
        /// Attaches the tracking token saved by the last notification tap, or null if none was
        /// saved. A stored value that is not a GUID makes Guid.Parse throw. Requires
        /// MeltetoClient.Instance to exist.
        /// </summary>
        public void SubmitOrder()
        {
            // A new provider is enough here because all of its state lives in shared preferences.
            AndroidPlatformProvider platformProvider = new AndroidPlatformProvider();
            // The token is the one NotificationClickService wrote on a notification tap, which
            // links this order to that tap.
            this.TrackingTokenUID = !string.IsNullOrEmpty(platformProvider.GetTrackingTokenUID()) ? Guid.Parse(platformProvider.GetTrackingTokenUID()) : (Guid?)null;

            // DateTime.Now records device local time, not UTC.
            this.DateEntered = DateTime.Now;
            MeltetoClient.Instance.OnOrderSubmission(this);
        }
    }
}

/*
 * Carries one order line as a plain property bag implementing IItem; nothing validates or derives
 * values, so Price, DiscountedPrice, Quantity and ItemTotal agree only if the caller makes them
 * agree.
 */
using System;
using Melteto.OrderTrackingInterfaces;

namespace Melteto.Android.OrderTracking
{
    /// <summary>
    /// One order line item. DiscountType and Status take the values from Enums.
    /// </summary>
    public class MeltetoItem : IItem
    {
        public string OrderNumber { get; set; }
        public string Sku { get; set; }
        public double Price { get; set; }
        public double DiscountedPrice { get; set; }
        /// <summary>
        /// Int properties that are never assigned stay 0; DiscountType and Status share that
        /// default.
        /// </summary>
        public int DiscountType { get; set; }
        public string DiscountDescription { get; set; }
        public int Quantity { get; set; }
        public double ItemTotal { get; set; }
        public int Status { get; set; }
        public string ShippingMethod { get; set; }
        /// <summary>
        /// ShipDate is free text, and no date format is enforced here.
        /// </summary>
        public string ShipDate { get; set; }
        public string TrackingNumber { get; set; }
        public string Meta1 { get; set; }
        public string Meta2 { get; set; }
        public string Meta3 { get; set; }
        public string Meta4 { get; set; }
        public string Meta5 { get; set; }
    }
}

/*
 * Contracts that an app's order, line item and address objects implement so that OnOrderSubmission
 * can copy them into its DTOs. Amounts are doubles where 0 is sent as null. Status and
 * DiscountType are ints converted to bytes, so they must stay within 0 to 255. ShipDate is text
 * parsed as a date, and unreadable values are dropped.
 */
using System;
using System.Collections.Generic;

namespace Melteto.OrderTrackingInterfaces
{
    public interface IOrder
    {
        string OrderNumber { get; set; }
        string Email { get; set; }
        string CustomerNumber { get; set; }
        double HandlingTotal { get; set; }
        string DiscountDescription { get; set; }
        double DiscountTotal { get; set; }
        int DiscountType { get; set; }
        double TaxTotal { get; set; }
        double OrderTotal { get; set; }
        string CouponCode { get; set; }
        int Status { get; set; }
        /// <summary>
        /// Typed as object, but OnOrderSubmission casts it to IAddress when it is not null.
        /// BillingAddress follows the same rule.
        /// </summary>
        object ShippingAddress { get; set; }
        string ShippingMethod { get; set; }
        double ShippingTotal { get; set; }
        string ShipDate { get; set; }
        string TrackingNumber { get; set; }
        object BillingAddress { get; set; }
        /// <summary>
        /// May be null, in which case an empty item list is sent. Items are copied in list order.
        /// </summary>
        List<IItem> Items { get; set; }
        double ItemTotal { get; set; }
        string StoreNumber { get; set; }
        string AssociateID { get; set; }
        string Meta1 { get; set; }
        string Meta2 { get; set; }
        string Meta3 { get; set; }
        string Meta4 { get; set; }
        string Meta5 { get; set; }
        /// <summary>
        /// Copied unchanged; null is allowed.
        /// </summary>
        Guid? TrackingTokenUID { get; set; }
        DateTime DateEntered { get; set; }

        /// <summary>
        /// OnOrderSubmission reads only the properties and does not call this.
        /// </summary>
        void SubmitOrder();

    }

    public interface IItem
    {
        string OrderNumber { get; set; }
        string Sku { get; set; }
        double Price { get; set; }
        double DiscountedPrice { get; set; }
        int DiscountType { get; set; }
        string DiscountDescription { get; set; }
        /// <summary>
        /// Unlike the amounts, a Quantity of 0 is sent as 0, not null.
        /// </summary>
        int Quantity { get; set; }
        double ItemTotal { get; set; }
        int Status { get; set; }
        string ShippingMethod { get; set; }
        /// <summary>
        /// Same parsing as IOrder.ShipDate: null, empty or unreadable text becomes null.
        /// </summary>
        string ShipDate { get; set; }
        string TrackingNumber { get; set; }
        string Meta1 { get; set; }
        string Meta2 { get; set; }
        string Meta3 { get; set; }
        string Meta4 { get; set; }
        string Meta5 { get; set; }
    }

    public interface IAddress
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string Address3 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string ZipCode { get; set; }
        string Country { get; set; }
        string Phone { get; set; }
    }
}

/*
 * Groups the app's enums inside AppEnumeration, so other code names them as
 * AppEnumeration.AppEventType and so on. It also defines AppOrderSubmissionDto, the order payload
 * that pulls in AddressDto for shipping and billing and OrderItemDto for line items. None of the
 * enums assigns explicit values, so each member's number is its zero-based position. Json.NET
 * writes an enum as that number unless a string enum converter is configured.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEnumeration
    {
        /// <summary>
        /// AppInstall is 0 and AppOrderSubmission is 9; inserting a member in the middle renumbers
        /// every later member.
        /// </summary>
        public enum AppEventType
        {
            AppInstall,
            AppInitialization,
            AppOpen,
            AppExit,
            AppSegmentationUpdate,
            AppSubscribe,
            AppUnsubscribe,
            AppClick,
            AppSession,
            AppOrderSubmission
        }

        public enum SegmentationActionType
        {
            Update, 
            Overwrite
        }

        /// <summary>
        /// Android is 0 and Apple is 1; OSTypeEnum below gives Android and iOS the same two
        /// numbers.
        /// </summary>
        public enum PlatformType
        {
            Android,
            Apple
        }

        public enum FADataEventEnum
        {
            AppClearingShoppingCart,
            AppClickTracking,
            AppCustomerActivity,
            AppProductBrowseActivity,
            AppShoppingCartAbandonment,
            AppSubscribeEmail,
            AppUpdateShoppingCart
        }

        public enum OSTypeEnum
        {
            Android,
            iOS
        }
    }

    public class AppOrderSubmissionDto
    {
        [JsonProperty]
        public string OrderNumber { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Money totals are nullable decimals, so an absent or null JSON value stays null. Byte
        /// fields such as DiscountType and Status fall back to 0 when absent, and Json.NET throws
        /// if the JSON gives them null.
        /// </summary>
        [JsonProperty]
        public decimal? HandlingTotal { get; set; }
        [JsonProperty]
        public string DiscountDescription { get; set; }
        [JsonProperty]
        public decimal? DiscountTotal { get; set; }
        [JsonProperty]
        public byte DiscountType { get; set; }
        [JsonProperty]
        public decimal? TaxTotal { get; set; }
        [JsonProperty]
        public decimal? OrderTotal { get; set; }
        [JsonProperty]
        public string CouponCode { get; set; }
        [JsonProperty]
        public byte Status { get; set; }
        [JsonProperty]
        public AddressDto ShippingAddress { get; set; }
        [JsonProperty]
        public string ShippingMethod { get; set; }
        [JsonProperty]
        public decimal? ShippingTotal { get; set; }
        [JsonProperty]
        public DateTime? ShipDate { get; set; }
        [JsonProperty]
        public string TrackingNumber { get; set; }
        [JsonProperty]
        public AddressDto BillingAddress { get; set; }
        [JsonProperty]
        public List<OrderItemDto> Items { get; set; }
        [JsonProperty]
        public decimal? ItemTotal { get; set; }
        [JsonProperty]
        public string StoreNumber { get; set; }
        [JsonProperty]
        public string AssociateID { get; set; }
        [JsonProperty]
        public string Meta1 { get; set; }
        [JsonProperty]
        public string Meta2 { get; set; }
        [JsonProperty]
        public string Meta3 { get; set; }
        [JsonProperty]
        public string Meta4 { get; set; }
        [JsonProperty]
        public string Meta5 { get; set; }
        [JsonProperty]
        public Guid? TrackingTokenUID { get; set; }
        [JsonProperty]
        public DateTime? DateEntered { get; set; }
    }
}

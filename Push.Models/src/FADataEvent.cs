/*
 * Defines the two line-item shapes: OrderItemDto for the entries of AppOrderSubmissionDto.Items,
 * and ProductDto for the entries of AppUpdateShoppingCartDto.Products. Both map each property to
 * JSON under its own name through Json.NET.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    /// <summary>
    /// Each item repeats its order's number and may carry its own shipping method, ship date and
    /// tracking number. Price, quantity and totals are nullable, and ItemTotal is stored as given,
    /// since nothing here computes it from Price and Quantity.
    /// </summary>
    public class OrderItemDto
    {
        [JsonProperty]
        public string OrderNumber { get; set; }
        [JsonProperty]
        public string Sku { get; set; }
        [JsonProperty]
        public decimal? Price { get; set; }
        [JsonProperty]
        public decimal? DiscountedPrice { get; set; }
        [JsonProperty]
        public byte DiscountType { get; set; }
        [JsonProperty]
        public string DiscountDescription { get; set; }
        [JsonProperty]
        public int? Quantity { get; set; }
        [JsonProperty]
        public decimal? ItemTotal { get; set; }
        [JsonProperty]
        public byte Status { get; set; }
        [JsonProperty]
        public string ShippingMethod { get; set; }
        [JsonProperty]
        public DateTime? ShipDate { get; set; }
        [JsonProperty]
        public string TrackingNumber { get; set; }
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
    }

    /// <summary>
    /// Price is a double here, while OrderItemDto uses nullable decimals; Quantity and Price
    /// default to 0 when absent from JSON.
    /// </summary>
    public class ProductDto
    {
        [JsonProperty]
        public string SKU { get; set; }
        [JsonProperty]
        public int Quantity { get; set; }
        [JsonProperty]
        public double Price { get; set; }
        [JsonProperty]
        public string Title { get; set; }
        [JsonProperty]
        public string ImageUrl { get; set; }
        [JsonProperty]
        public string LinkUrl { get; set; }
    }
}

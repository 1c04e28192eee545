/*
 * Carries one postal address with contact name and phone, all as plain strings.
 * AppOrderSubmissionDto uses it for both ShippingAddress and BillingAddress, and Json.NET maps
 * each property under its own C# name.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AddressDto
    {
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public string Address1 { get; set; }
        [JsonProperty]
        public string Address2 { get; set; }
        [JsonProperty]
        public string Address3 { get; set; }
        [JsonProperty]
        public string City { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public string ZipCode { get; set; }
        [JsonProperty]
        public string Country { get; set; }
        [JsonProperty]
        public string Phone { get; set; }
    }
}

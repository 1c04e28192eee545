/*
 * Records a tracked click as a merchant ID, a UID and the raw query string beside the separate
 * Query fields, all strings that Json.NET serializes under their property names.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppClickTrackingDto
    {
        [JsonProperty]
        public string MerchantID { get; set; }
        [JsonProperty]
        public string UID { get; set; }
        /// <summary>
        /// Nothing here keeps QueryString in step with the split-out Query fields below; callers
        /// set each one themselves.
        /// </summary>
        [JsonProperty]
        public string QueryString { get; set; }
        [JsonProperty]
        public string QueryMessage { get; set; }
        [JsonProperty]
        public string QueryContact { get; set; }
        [JsonProperty]
        public string QueryVersion { get; set; }
        [JsonProperty]
        public string QueryCampaign { get; set; }
        [JsonProperty]
        public string QueryModule { get; set; }
        [JsonProperty]
        public string QueryChannel { get; set; }
        [JsonProperty]
        public string QuerySource { get; set; }
        [JsonProperty]
        public string QuerySID { get; set; }
        [JsonProperty]
        public string QueryPhone { get; set; }
    }
}

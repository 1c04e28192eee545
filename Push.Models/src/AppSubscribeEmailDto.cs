/*
 * Holds an email subscription with merchant and user IDs, an integer SubscribeCode and a list of
 * Keys; Keys stays null when absent from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppSubscribeEmailDto
    {
        [JsonProperty]
        public string MerchantID { get; set; }
        [JsonProperty]
        public string UID { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public int SubscribeCode { get; set; }
        [JsonProperty]
        public List<string> Keys { get; set; }
    }
}

/*
 * Holds the template, user and session identifiers and a cart-clearing flag for one event;
 * ClearCart is a plain bool, so deserialization leaves it false when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppClearingShoppingCartDto
    {
        [JsonProperty]
        public string TemplateID { get; set; }
        [JsonProperty]
        public string UID { get; set; }
        [JsonProperty]
        public string GlobalSessionID { get; set; }
        [JsonProperty]
        public string SessionID { get; set; }
        [JsonProperty]
        public bool ClearCart { get; set; }
    }
}

/*
 * Describes one customer activity by template, user and session IDs, a view count and an email
 * address; ViewCount is a plain int and defaults to 0 when absent.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppCustomerActivityDto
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
        public int ViewCount { get; set; }
        [JsonProperty]
        public string Email { get; set; }
    }
}

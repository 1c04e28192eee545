/*
 * Logs product browsing for one visit with user and session IDs, a view count and the viewed SKUs
 * as a list of strings; the list stays null when absent from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppProductBrowseActivityDto
    {
        [JsonProperty]
        public string VisitID { get; set; }
        [JsonProperty]
        public string UID { get; set; }
        [JsonProperty]
        public string GlobalSessionID { get; set; }
        [JsonProperty]
        public string SessionID { get; set; }
        [JsonProperty]
        public int ViewCount { get; set; }
        [JsonProperty]
        public List<string> SKU { get; set; }
    }
}

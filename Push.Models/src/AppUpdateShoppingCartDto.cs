/*
 * Snapshots a cart by template, user and session IDs with its products as ProductDto items;
 * Products stays null when absent, which differs from an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppUpdateShoppingCartDto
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
        public List<ProductDto> Products { get; set; }
    }
}

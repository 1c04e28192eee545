/*
 * Describes an abandoned cart by template, user and session IDs plus the shopper's email and name.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppShoppingCartAbandonmentDto
    {
        [JsonProperty]
        public string TemplateID { get; set; }
        [JsonProperty]
        public string UID { get; set; }
        [JsonProperty]
        public string GlobalSessionID { get; set; }
        [JsonProperty]
        public string SessionID { get; set; }
        /// <summary>
        /// OrderNumber is an int here, unlike the string order numbers on AppOrderSubmissionDto and
        /// OrderItemDto; absent JSON leaves 0.
        /// </summary>
        [JsonProperty]
        public int OrderNumber { get; set; }
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
    }
}

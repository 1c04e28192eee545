/*
 * Records a push click by date, send ID and tracking token; absent fields keep their non-nullable
 * defaults.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventClickDto
    {
        [JsonProperty]
        public DateTime ClickDate { get; set; }
        [JsonProperty]
        public long PushSendID { get; set; }
        [JsonProperty]
        public Guid TrackingTokenUID { get; set; }
    }
}

/*
 * Wraps one app event: a nullable action code, device identifiers, an integer platform, and the
 * action details kept as a raw JSON string rather than a typed object.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventDto
    {
        [JsonProperty]
        public int? EventAction { get; set; }
        [JsonProperty]
        public string HardwareID { get; set; }
        [JsonProperty]
        public string DeviceToken { get; set; }
        [JsonProperty]
        public int PlatformType { get; set; }
        [JsonProperty]
        public string ActionInformationJson { get; set; }
    }
}

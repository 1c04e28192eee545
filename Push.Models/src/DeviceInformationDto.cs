/*
 * Describes the device by app version, OS version and an integer OSType, which defaults to 0 when
 * absent.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class DeviceInformationDto
    {
        [JsonProperty]
        public string AppVersionNumber { get; set; }
        [JsonProperty]
        public int OSType { get; set; }
        [JsonProperty]
        public string OSVersion { get; set; }
    }
}

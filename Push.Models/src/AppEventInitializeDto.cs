/*
 * Nests a DeviceInformationDto, which stays null when absent from JSON.
 */
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventInitializeDto
    {
        [JsonProperty]
        public DeviceInformationDto DeviceInformation { get; set; }
    }
}

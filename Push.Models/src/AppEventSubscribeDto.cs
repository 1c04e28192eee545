/*
 * Holds only the subscribe time; when absent, it stays DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventSubscribeDto
    {
        [JsonProperty]
        public DateTime SubscribeDate { get; set; }
    }
}

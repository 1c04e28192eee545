/*
 * Holds only the unsubscribe time; when absent, it stays DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventUnsubscribeDto
    {
        [JsonProperty]
        public DateTime UnsubscribeDate { get; set; }
    }
}

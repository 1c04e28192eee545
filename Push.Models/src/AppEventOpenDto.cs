/*
 * Holds only the open time; when absent, it stays DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventOpenDto
    {
        [JsonProperty]
        public DateTime OpenDate { get; set; }
    }
}

/*
 * Holds only the session time; when absent, it stays DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventSessionDto
    {
        [JsonProperty]
        public DateTime SessionDate { get; set; }
    }
}

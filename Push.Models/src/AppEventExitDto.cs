/*
 * Holds only the exit time; when absent, Json.NET leaves DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventExitDto
    {
        [JsonProperty]
        public DateTime ExitDate { get; set; }
    }
}

/*
 * Holds only the install time; when absent, it stays DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventInstallDto
    {
        [JsonProperty]
        public DateTime InstallDate { get; set; }
    }
}

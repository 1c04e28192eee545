/*
 * Carries an integer segmentation action code plus contact fields. PhoneNumber is numeric and
 * Birthday is a date, and both are nullable so they stay null when absent, while
 * SegmentationAction defaults to 0.
 */
using System;
using Newtonsoft.Json;

namespace Push.Models
{
    public class AppEventSystemFieldsDto
    {
        [JsonProperty]
        public int SegmentationAction { get; set; }
        [JsonProperty]
        public string EmailAddress { get; set; }
        [JsonProperty]
        public long? PhoneNumber { get; set; }
        [JsonProperty]
        public string FirstName { get; set; }
        [JsonProperty]
        public string LastName { get; set; }
        [JsonProperty]
        public string PostalCode { get; set; }
        [JsonProperty]
        public DateTime? Birthday { get; set; }
    }
}

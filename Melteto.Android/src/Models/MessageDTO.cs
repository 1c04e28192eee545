/*
 * Holds the title and body parsed from the JSON in a push message's "message" data field.
 */
namespace Melteto.Android.Models
{
    internal class MessageDTO
    {
        public string Title { get; set; }
        public string Body { get; set; }
    }
}

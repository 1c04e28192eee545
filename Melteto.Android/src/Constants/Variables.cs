namespace Melteto.Android.Constants
{
    internal static class Variables
    {
        /// <summary>
        /// Extra key shared by the notification intent and the click handler.
        /// </summary>
        public const string PushSendID = "pushSendID";
    }
}

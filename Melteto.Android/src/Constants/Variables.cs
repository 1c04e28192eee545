namespace Melteto.Android.Constants
{
    internal static class Variables
    {
        /// <summary>
        /// Extra key shared by the notification intent and the click handler. It must stay equal to
        /// the literal used there.
        /// </summary>
        public const string PushSendID = "pushSendID";
    }
}

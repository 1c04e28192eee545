namespace Melteto.Client
{
    public class Constants
    {
        /// <summary>
        /// string to be passed in the intent from firebase notification to the main activity.
        /// </summary>
        public static string ClickTrackingDataObj = "meltetodata";

        /// <summary>
        /// Flag type
        /// </summary>
        public enum IntentFlag
        {
            /// <summary>
            /// pushclick
            /// </summary>
            PushClick = 0
        }
    }
}

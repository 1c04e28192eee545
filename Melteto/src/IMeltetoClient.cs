/*
 * Declares the calls an app makes (IMeltetoClient) and the device facts a platform supplies
 * (IPlatformProvider). MeltetoClientBase implements the first and consumes the second.
 */
namespace Melteto
{
    /// <summary>
    /// segmentationAction and eventAction are plain ints that are copied as raw numbers into the
    /// event JSON.
    /// </summary>
    public interface IMeltetoClient
    {
        void RegisterDevice(string deviceToken);
        void RegisterDevice(string deviceToken, bool forceSubscribe);
        void RegisterDeviceInformation();
        void OnEnterForeground();
        void OnEnterBackground();
        void OnAppInstall();
        void SetProfileFields(int segmentationAction, string email, string firstName, string lastName,
                              long phoneNumber, string birthday, string postalCode);
        void PostContentToApi(int eventAction, string dto);
        void CheckForNewSessionEvent();
        void OnNotificationClick(long pushSendID, string trackingTokenUID);
        void OnOrderSubmission(object order);
        void EnableOrDisableAppNotifications(bool enable);
    }

    /// <summary>
    /// A GetPlatformType result of 0 marks Android. IsDeviceTokenChanged is also called with its
    /// result ignored, just before an Android subscription is posted.
    /// </summary>
    public interface IPlatformProvider
    {
        string GetHardwareID();
        string GetAppVersion();
        int GetOperatingSystem();
        string GetOperatingSystemVersion();
        bool GetSystemNotificationsEnabled();
        bool IsAppInstall();
        int GetPlatformType();
        bool IsDeviceTokenChanged(string deviceToken);
        string GetDeviceToken();
        bool IsSubscriptionStatusChangedToEnabled();
        string GetDeviceTokenFromProvider();
        void SaveTrackingTokenUID(string trackingTokenUID);
        string GetTrackingTokenUID();
    }
}

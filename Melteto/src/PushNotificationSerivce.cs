/*
 * Declares PushNotificationSerivce, an INotificationService with a static RegisterDevice taking a
 * device token and hardware ID.
 */
using Push;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Melteto
{ 
    public class PushNotificationSerivce : INotificationService
    {
        public static void RegisterDevice(string deviceToken, string hardwareID)
        {
        }
    }
}

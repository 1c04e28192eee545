// A stand-in for the Firebase Iid and Messaging bindings, not the real ones: only the members that
// Melteto.Android calls. The code that plays the host sets the token and hands messages in.
using System.Collections.Generic;

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>
        /// Null until the host sets it, as before Firebase has issued a token.
        /// </summary>
        public string Token { get; set; }
    }

    public class FirebaseInstanceIdService
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    public class RemoteMessage
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; private set; }
    }
}

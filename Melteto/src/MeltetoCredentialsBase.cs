/*
 * Packs the client ID and secret into two keyed pairs that MeltetoAPIClient.UpdateToken looks up
 * by the names ClientID and ClientSecret. If a key is renamed here, that lookup sends null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Melteto
{
    public abstract class MeltetoCredentialsBase
    {
        public List<KeyValuePair<string, string>> ClientKeys { get; set; }

        public MeltetoCredentialsBase(string clientID, string clientSecret)
        {
            this.ClientKeys = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("ClientID", clientID),
                new KeyValuePair<string, string>("ClientSecret", clientSecret)
            };
        }
    }
}

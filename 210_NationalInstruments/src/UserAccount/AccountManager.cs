using System.Collections.Generic;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The official public keys.
    /// </summary>
    partial class AccountManager
    {
        /// <summary>
        /// The valid official public key values.
        /// </summary>
        private static readonly List<string> PublicKeyWhitelist = new List<string>
        {
            NIPublicKey,
            IXRIDEXPublicKey
        };
    }
}

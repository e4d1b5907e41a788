/*
 * Event data for a logout, telling whether the current client started it and whether the master
 * token was invalidated.
 */
using System;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    public class UserAccountLogoutEventArgs : EventArgs
    {
        public UserAccountLogoutEventArgs(bool isLogoutInitiatedFromCurrentClient)
        {
            IsLogoutInitiatedFromCurrentClient = isLogoutInitiatedFromCurrentClient;
            // The one-argument form always reports the master token as not invalidated.
            IsMasterTokenInvalidated = false;
        }

        public UserAccountLogoutEventArgs(bool isLogoutInitiatedFromCurrentClient, bool isMasterTokenInvalidated)
        {
            IsLogoutInitiatedFromCurrentClient = isLogoutInitiatedFromCurrentClient;
            IsMasterTokenInvalidated = isMasterTokenInvalidated;
        }

        /// <summary>
        /// Both values are fixed at construction.
        /// </summary>
        public bool IsLogoutInitiatedFromCurrentClient { get; private set; }

        public bool IsMasterTokenInvalidated { get; private set; }
    }
}

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// The state of the account manager; ClientName creates it.
    /// </summary>
    partial class AccountManager
    {
        private string _clientName;
        private UserCredentialsExt _userCredentials;
        private ClientInternalCredentials _clientInternalCredentials;
        private LoginLogoutEventsDetector _eventsDetector;
    }
}

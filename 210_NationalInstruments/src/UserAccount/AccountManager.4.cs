using NationalInstruments.Restricted.UserAccount;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// This sample code provides a simple user account management for the sake of demonstration of the online service.
    /// That means it is not fully functional. For example, it neither supports changing or retrieving password,
    /// nor supports working with the "Stay Signed in" check box.
    /// </summary>
    public sealed partial class AccountManager
    {
        /// <summary>
        /// The client name, it's used as the section name in the local credentials file.
        /// </summary>
        public string ClientName
        {
            get => _clientName;

            set
            {
                // The name can be set only once; later assignments are ignored, so the section and
                // file watcher stay fixed.
                if (!string.IsNullOrEmpty(_clientName))
                {
                    return;
                }

                _clientName = value;

                // The credential objects exist only after ClientName is set; members that use them
                // without a null check throw before that.
                _userCredentials = new UserCredentialsExt();
                _clientInternalCredentials = new ClientInternalCredentials();

                InitCredentials();

                // The detector is created after InitCredentials so it starts from the credentials
                // already in the file.
                _eventsDetector = new LoginLogoutEventsDetector(GetConfigFile(), _userCredentials);
                _eventsDetector.LoginDetected += OnUserAccountLoggedIn;
                _eventsDetector.LogoutDetected += OnUserAccountLoggedOut;

                // A missing credentials file is logged; the manager still works, but
                // StartMonitoring did not complete.
                try
                {
                    _eventsDetector.StartMonitoring();
                }
                catch (FileNotFoundException fx)
                {
                    Logger.LogException("The credentials file doesn't exit.", fx);
                }
            }
        }

        /// <summary>
        /// Required scopes for basic user info (e-mail and full name).
        /// Please watch out the scope, it shouldn't be changed unless you want to change the user info access level.
        /// </summary>
        public static string ScopesForBasicUserInfo
        {
            get { return "openid email profile"; }
        }

        /// <summary>
        /// Shared client code for basic user info (e-mail and full name).
        /// </summary>
        public static string SharedClientCodeForBasicUserInfo
        {
            get { return "22c6a59e-57f9-4bd8-90aa-001e0db65f4c"; }
        }

        /// <summary>
        /// Constructor of AccountManager.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Keeping as non static to meet requirements.")]
        public AccountManager()
        {
            // Throws SecurityException unless the calling assembly's public key is in
            // PublicKeyWhitelist.
            ValidateClient(AccountManagerFactory.GetCallingAssemblyPublicKey());
        }

        /// <summary>
        /// Save the user's default information.
        /// Currently this function is designed for saving after signing in to the online service.
        /// The service will authorize an access token and with this token this function will get the user info and save it
        /// into the local shared credentials file in current machine.
        /// </summary>
        /// <param name="accessTokenForBasicUserInfo">An access token for basic user info (e-mail and full name).
        /// This can be null. But in this case basic user info should already be available and cached.</param>
        /// <param name="masterToken">A master token for a product to indicate the access to online services.
        /// This can be null.</param>
        /// <returns>True if the basic user info is available and cached, otherwise False.</returns>
        /// <remarks>
        /// You can save one or both tokens.
        /// For access token, this method will fetch basic user information from the online the first time you provide
        /// an access token. Since then, calling the method with the same access token won't repeatedly trigger user
        /// information fetching from the online service.
        /// If user information is different between the old access token and the new one, this method will override the
        /// old information with the new one.
        /// </remarks>
        public bool SaveUserTokenForSingleSignOn(string accessTokenForBasicUserInfo, string masterToken)
        {
            InitCredentials();

            // Locking on the shared credentials object serialises this with Logout and the logout
            // callback.
            lock (_userCredentials)
            {
                var credentialsUpdated = false;
                if (!string.IsNullOrEmpty(masterToken))
                {
                    _userCredentials.MasterToken = masterToken;
                    credentialsUpdated = true;
                }

                if (!string.IsNullOrEmpty(accessTokenForBasicUserInfo))
                {
                    // No cached info available hence treat it as a new login to save message to other clients.
                    var wasUnknownBefore = !_userCredentials.IsBasicUserInfoCached;

                    int? errorId = null;
                    var userInfoMap = OAuth2Support.GetUserBasicInfoFromAccessToken(accessTokenForBasicUserInfo, out errorId);
                    // A failed or empty lookup keeps whatever info was cached before.
                    if (!errorId.HasValue && userInfoMap.Count > 0)
                    {
                        OAuth2Support.InitUserCredentials(userInfoMap, _userCredentials);
                        _userCredentials.IsBasicUserInfoCached = true;
                        credentialsUpdated = true;
                    }

                    var wasCachedAfter = _userCredentials.IsBasicUserInfoCached;
                    if (wasUnknownBefore == true && wasCachedAfter == true)
                    {
                        // _eventsDetector is set only in the ClientName setter; calling this
                        // earlier throws.
                        _userCredentials.RecordLoginEvent(_eventsDetector.ClientId);
                    }
                }

                if (credentialsUpdated)
                {
                    // Copying the timestamp makes ClientCredentialsOutOfDate false for this client
                    // after its own save.
                    _clientInternalCredentials.LastOperationTimestamp = _userCredentials.LastOperationTimestamp;

                    // Update the user credentials for online account. (Basic user info, master token.)
                    SaveCredentials(_userCredentials.GetSharedClientName(), _userCredentials);

                    // Update the internal client credentials to match the last operation timestamp.
                    SaveCredentials(_clientInternalCredentials);
                }
            }

            return _userCredentials.IsBasicUserInfoCached;
        }

        /// <summary>
        /// Get the cached user's basic information. The information includes full name, e-mail address, and avatar.
        /// </summary>
        /// <returns>A  UserCredentials instance containing the user's basic information.</returns>
        public UserCredentials CachedUserBasicInfo
        {
            get
            {
                if (_userCredentials == null || !_userCredentials.IsBasicUserInfoCached)
                {
                    return null;
                }

                return _userCredentials;
            }
        }

        /// <summary>
        /// Get the master token for single sign on - used to initialize a session with other products.
        /// If this function is unavailable, it may indicate no valid user is cached locally.
        /// </summary>
        public string MasterTokenForSingleSignOn
        {
            // Throws if ClientName has not been set, because _userCredentials is still null.
            get { return _userCredentials.MasterToken; }
        }

        /// <summary>
        /// Check if the credentials saved by <code>ClientName</code> client is the latest or not.
        /// </summary>
        /// <returns>True, if the there are new credentials saved by other clients, otherwise false.</returns>
        public bool ClientCredentialsOutOfDate
        {
            // The two timestamps differ when another client saved after this one, for example
            // after a login elsewhere.
            get { return _userCredentials.LastOperationTimestamp != _clientInternalCredentials.LastOperationTimestamp; }
        }

        /// <summary>
        /// Clear the cached user information.
        /// </summary>
        public void Logout()
        {
            if (_userCredentials == null)
            {
                return;
            }

            lock (_userCredentials)
            {
                // Records the logout so other products' detectors see it when the file changes.
                _userCredentials.RecordLogoutEvent(_eventsDetector.ClientId);
                _clientInternalCredentials.LastOperationTimestamp = _userCredentials.LastOperationTimestamp;

                // Update the user credentials for online account. (Basic user info, master token.)
                SaveCredentials(_userCredentials.GetSharedClientName(), _userCredentials);

                // Update the internal client credentials to match the last operation timestamp.
                SaveCredentials(_clientInternalCredentials);
            }
        }

        /// <summary>
        /// Load client's credential data from user configuration file.
        /// Restricted attribute will be processed in this method.
        /// </summary>
        /// <param name="clientCredentials">The client's credentials instance.</param>
        public void LoadCredentials(ICredentials clientCredentials)
        {
            CredentialsStore.LoadCredential(GetConfigFile(), ClientName, clientCredentials);
        }

        /// <summary>
        /// Save client's credential data into user configuration file.
        /// Restricted attribute will be processed in this method.
        /// </summary>
        /// <param name="clientCredentials">The client's credentials instance.</param>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Keeping as non static to maintain consistency across class methods.")]
        public void SaveCredentials(ICredentials clientCredentials)
        {
            CredentialsStore.Serialization(GetConfigFile(), ClientName, clientCredentials);
        }

        /// <summary>
        /// Clear current this CredentialsStore persistent data
        /// </summary>
        /// <param name="clientCredentials">The client's credentials instance.</param>
        [SuppressMessage("Performance", "CA1822:Mark members as static", Justification = "Keeping as non static to maintain consistency across class methods.")]
        public void ClearCredentials(ICredentials clientCredentials)
        {
            CredentialsStore.Clear(GetConfigFile(), ClientName, clientCredentials);
        }

        /// <summary>
        /// A client login notification event, other clients need to register this to get login notifications.
        /// </summary>
        public event EventHandler UserAccountLoggedIn;

        /// <summary>
        /// A client logout notification event, other clients need to register this to get logout notifications.
        /// </summary>
        public event EventHandler UserAccountLoggedOut;

        internal void LoadCredentials(string clientName, ICredentials clientCredentials)
        {
            CredentialsStore.LoadCredential(GetConfigFile(), clientName, clientCredentials);
        }

        internal void SaveCredentials(string clientName, ICredentials clientCredentials)
        {
            CredentialsStore.Serialization(GetConfigFile(), clientName, clientCredentials);
        }

        internal void ClearCredentials(string clientName, ICredentials clientCredentials)
        {
            CredentialsStore.Clear(GetConfigFile(), clientName, clientCredentials);
        }

        /// <summary>
        /// The configuration file path used to save the login information.
        /// </summary>
        /// <remarks>
        /// Used by the test project. <see cref="GetConfigFile"/>
        /// </remarks>
        internal string ConfigurationFile { get; set; }

        /// <summary>
        /// Finalize (the destructor).
        /// When the object is not being referenced anymore, garbage collector will automatically call Finalize.
        /// </summary>
        ~AccountManager()
        {
            // The detector is released when the manager is collected, which stops file monitoring
            // for this client.
            _eventsDetector?.Dispose();
        }

        private string GetConfigFile()
        {
            // A path set through ConfigurationFile overrides the default per-user file.
            return ConfigurationFile ?? GetConfigFilePath("Configuration.xml");
        }

        private static string GetConfigFilePath(string fileName)
        {
            return PathHelper.GetAppDataFilePath(fileName);
        }

        /// <summary>
        /// Credentials file modified callback to update user credentials when the file is modified due to login from
        /// other clients.
        /// </summary>
        /// <param name="sender">The sender of this call.</param>
        /// <param name="args">The event arguments.</param>
        private void OnUserAccountLoggedIn(object sender, EventArgs args)
        {
            lock (_userCredentials)
            {
                InitCredentials();
            }

            UserAccountLoggedIn?.Invoke(this, args);
        }

        private void OnUserAccountLoggedOut(object sender, EventArgs args)
        {
            // Cached info is wiped before reloading so values that are no longer in the file do
            // not survive.
            lock (_userCredentials)
            {
                _userCredentials.Clear();
                _userCredentials.IsBasicUserInfoCached = false;
                _userCredentials.MasterToken = string.Empty;

                // Reloads from the file after clearing; values still stored there are read back in.
                InitCredentials();
            }

            UserAccountLoggedOut?.Invoke(this, args);
        }

        private void InitCredentials()
        {
            LoadCredentials(_userCredentials.GetSharedClientName(), _userCredentials);
            LoadCredentials(_clientInternalCredentials);
        }

        private static bool IsAuthorizedCaller(byte[] callingKey)
        {
            // An empty whitelist accepts every caller.
            if (PublicKeyWhitelist.Count > 0)
            {
                // The key bytes are turned into lowercase hex, two characters per byte, to compare
                // with the whitelisted strings; for example bytes 0x00 0x24 become "0024".
                StringBuilder builder = new StringBuilder(callingKey.Length * 2);

                foreach (byte b in callingKey)
                {
                    builder.AppendFormat(CultureInfo.CurrentCulture, "{0:x2}", b);
                }

                string key = builder.ToString();

                // Comparison ignores case, so upper- or lowercase hex in the whitelist both match.
                return PublicKeyWhitelist.Any(whitelistedKey => key.Equals(whitelistedKey, StringComparison.OrdinalIgnoreCase));
            }

            return true;
        }

        private void ValidateClient(byte[] publicKey)
        {
            if (!IsAuthorizedCaller(publicKey))
            {
                throw new SecurityException("This function can only be called by an authorized caller.");
            }
        }
    }
} // namespace NationalInstruments.UserAccount

/*
 * AccountManager keeps a user's credentials and this client's own credentials, stores both in an
 * XML configuration file, and raises login and logout events. The constructor checks the calling
 * assembly's public key. Setting ClientName the first time creates both credential objects, loads
 * them from the file, and starts a detector on that file. SaveUserTokenForSingleSignOn and Logout
 * change the user credentials while holding a lock on that object, copy its timestamp into the
 * client credentials and write both back. When the detector reports a login or logout, the
 * credentials are reloaded before the matching public event is raised.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Security;

using NationalInstruments;
using NationalInstruments.Core.IO;
using NationalInstruments.UserAccount;

using NationalInstruments.Core;

namespace NationalInstruments.Restricted.UserAccount
{
    /// <summary>
    /// Provides the functionalities to get information of user account.
    /// </summary>
    public sealed class AccountManager
    {
        #region Constants

        /// <summary>
        /// Gets basic user info scopes
        /// </summary>
        public static string ScopesForBasicUserInfo
        {
            // The space-separated OAuth scope list that asks for the OpenID identity plus the
            // email and profile claims.
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("openid email profile");  }
        }

        /// <summary>
        /// Gets the shared client code for basic user info
        /// </summary>
        public static string SharedClientCodeForBasicUserInfo
        {
            get { return "YOUR-SHARED-CLIENT-ID"; }
        }

        #endregion

        #region Members

        /// <summary>
        /// This is created by the ClientName setter and is also the object that updates lock on, so
        /// members that use it depend on ClientName having been set first.
        /// </summary>
        UserCredentialsExt _userCredentials;
        ClientInternalCredentials _clientInternalCredentials;
        /// <summary>
        /// This is created once per successful ClientName setup and disposed in the finalizer.
        /// </summary>
        LoginLogoutEventsDetector _eventsDetector;
        string _clientName;

        /// <summary>
        /// The user record is loaded under the name returned by GetSharedClientName, while the
        /// client record goes through the public overload keyed by ClientName, so each reload
        /// overwrites the in-memory values with what is stored in the file.
        /// </summary>
        private void InitCredentials()
        {
            LoadCredentials(_userCredentials.GetSharedClientName(), _userCredentials);
            LoadCredentials(_clientInternalCredentials);
        }

        /// <summary>
        /// When this is null, GetConfigFile falls back to Configuration.xml in the per-user folder.
        /// </summary>
        internal string ConfigurationFile { get; set; }

        #endregion

        #region Construction / Destruction / Initialization

        /// <summary>
        /// This function verifies if the requestor is an authorized caller of this utility
        /// </summary>
        public static void ValidateClient(byte[] publicKey)
        {
            // An unauthorized key ends the call with a SecurityException and nothing else happens.
            if (!Helpers.IsAuthorizedCaller(publicKey))
            {
                throw new SecurityException("This function can only be called by an authorized caller.");
            }
        }

        /// <summary>
        /// Get or set client name.
        /// </summary>
        public string ClientName
        {
            get
            {
                return _clientName;
            }

            set
            {
                // This makes the name set-once: after a non-empty name is stored, later
                // assignments are silently ignored, but assigning null or empty leaves the guard
                // open and a later assignment runs this setup again.
                if (!String.IsNullOrEmpty(_clientName))
                {
                    return;
                }

                _clientName = value;
                _userCredentials = new UserCredentialsExt();
                _clientInternalCredentials = new ClientInternalCredentials();

                // The credentials are created and loaded before the detector is built, so its
                // handlers and the detector itself receive non-null objects.
                InitCredentials();

                _eventsDetector = new LoginLogoutEventsDetector(GetConfigFile(), _userCredentials);
                _eventsDetector.LoginDetected += OnUserAccountLoggedIn;
                _eventsDetector.LogoutDetected += OnUserAccountLoggedOut;

                // A FileNotFoundException from starting monitoring is swallowed, so setting the
                // name still completes.
                try
                {
                    _eventsDetector.StartMonitoring();
                }
                catch (FileNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccountManager()
        {
            // GetCallingAssembly reports the assembly of the code that invoked this constructor,
            // so the key checked belongs to that caller and not to this library.
            ValidateClient(Assembly.GetCallingAssembly().GetName().GetPublicKey());
        }

        #endregion

        #region public methods

        /// <summary>
        /// Save token value for single sign on.
        /// </summary>
        /// <param name="accessTokenForBasicUserInfo">access token used to get user basic info.</param>
        /// <param name="masterToken">master token used for single sign on.</param>
        /// <returns>true if saved successfully, or false.</returns>
        public bool SaveUserTokenForSingleSignOn(string accessTokenForBasicUserInfo, string masterToken)
        {
            // Reloading first means the update starts from the latest stored values and not from
            // stale in-memory ones.
            InitCredentials();
            lock (_userCredentials)
            {
                bool isUpdated = false;
                // A null or empty token leaves the stored value untouched and does not count as a
                // change.
                if (!String.IsNullOrEmpty(masterToken))
                {
                    _userCredentials.MasterToken = masterToken;
                    isUpdated = true;
                }

                if (!String.IsNullOrEmpty(accessTokenForBasicUserInfo))
                {
                    // This is captured before the update, so a login is recorded only on the
                    // change from not cached to cached: the first valid call records it, and a
                    // second call while info is still cached does not.
                    bool needLoginEvent = !_userCredentials.IsBasicUserInfoCached;

                    int? errorCode = null;
                    Hashtable userInfo = OAuth2Support.GetUserBasicInfoFromAccessToken(accessTokenForBasicUserInfo, out errorCode);
                    // An error code or an empty table leaves the credentials unchanged, although
                    // isUpdated may already be true because of the master token.
                    if (!errorCode.HasValue && userInfo.Count > 0)
                    {
                        OAuth2Support.InitUserCredentials(userInfo, _userCredentials);
                        _userCredentials.IsBasicUserInfoCached = true;

                        isUpdated = true;
                    }

                    if (needLoginEvent && _userCredentials.IsBasicUserInfoCached)
                    {
                        _userCredentials.RecordLoginEvent();
                    }
                }

                // Both records are written only when something changed, and copying the timestamp
                // first makes ClientCredentialsOutOfDate false for this client right after the
                // save.
                if (isUpdated)
                {
                    _clientInternalCredentials.LastOperationTimestamp = _userCredentials.LastOperationTimestamp;

                    SaveCredentials(_userCredentials.GetSharedClientName(), _userCredentials);
                    SaveCredentials(_clientInternalCredentials);
                }
            }

            // This reports the cache state and not whether this call worked, so it can return true
            // even when this token failed but earlier info is still cached.
            return _userCredentials.IsBasicUserInfoCached;
        }

        /// <summary>
        /// Get cached user basic info.
        /// </summary>
        public UserCredentials CachedUserBasicInfo
        {
            get
            {
                // Callers get null instead of a credentials object with no user info.
                if (!_userCredentials.IsBasicUserInfoCached)
                {
                    return null;
                }

                return _userCredentials;
            }
        }

        /// <summary>
        /// Gets the master token for single sign on.
        /// </summary>
        public String MasterTokenForSingleSignOn
        {
            get { return _userCredentials.MasterToken; }
        }

        /// <summary>
        /// If client's credentials is out of data.
        /// </summary>
        public bool ClientCredentialsOutOfDate
        {
            // This is true when the shared user record carries a timestamp other than the one this
            // client last copied into its own record, which happens when the user record was
            // written without this client's save.
            get { return _userCredentials.LastOperationTimestamp != _clientInternalCredentials.LastOperationTimestamp; }
        }

        /// <summary>
        /// Clear all cached credentials when user logout.
        /// </summary>
        public void Logout()
        {
            // Before ClientName has been set there are no credentials to clear, so the call does
            // nothing.
            if (_userCredentials == null)
            {
                return;
            }

            lock (_userCredentials)
            {
                _userCredentials.ClearForLogout();
                // As in the save path, the timestamp is copied before both records are written, so
                // this client does not see itself as out of date.
                _clientInternalCredentials.LastOperationTimestamp = _userCredentials.LastOperationTimestamp;

                SaveCredentials(_userCredentials.GetSharedClientName(), _userCredentials);
                SaveCredentials(_clientInternalCredentials);
            }
        }

        #endregion

        #region ClientCredentials

        /// <summary>
        /// Load credential information from configuration file for client.
        /// </summary>
        /// <param name="clientCredentials">client credential object</param>
        public void LoadCredentials(ICredentials clientCredentials)
        {
            // The public overloads key the record by ClientName, while the internal ones below
            // take an explicit name, such as the shared user name.
            CredentialsStore.LoadCredential(GetConfigFile(), ClientName, clientCredentials);
        }

        /// <summary>
        /// Save credential information to configuration file for client.
        /// </summary>
        /// <param name="clientCredentials">client credential object</param>
        public void SaveCredentials(ICredentials clientCredentials)
        {
            CredentialsStore.Serialization(GetConfigFile(), ClientName, clientCredentials);
        }

        /// <summary>
        /// Clear credential information from configuration file for client.
        /// </summary>
        /// <param name="clientCredentials">client credential object</param>
        public void ClearCredentials(ICredentials clientCredentials)
        {
            CredentialsStore.Clear(GetConfigFile(), ClientName, clientCredentials);
        }

        #endregion

        #region ClientCredentials internal methods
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
        #endregion

        #region Events

        /// <summary>
        /// User account logged in event
        /// </summary>
        public event EventHandler UserAccountLoggedIn;

        /// <summary>
        /// User account loggef out event.
        /// </summary>
        public event EventHandler UserAccountLoggedOut;

        #endregion

        #region private methods
        ~AccountManager()
        {
            // The detector is null when ClientName was never set.
            if (_eventsDetector != null)
            {
                _eventsDetector.Dispose();
            }
        }

        string GetConfigFile()
        {
            // The null-coalescing fallback computes the default path on every call.
            return ConfigurationFile ?? GetConfigFilePath("Configuration.xml");
        }

        static string GetConfigFilePath(string fileName)
        {
            string directory = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                @"National Instruments\UserAccount");
            // The folder is created every time the path is built, so later reads and writes find
            // an existing directory.
            LongPathDirectory.CreateDirectory(directory);

            return LongPath.Combine(directory, fileName);
        }

        void OnUserAccountLoggedIn(object sender, EventArgs args)
        {
            // The reload runs under the same lock as the save paths, so it cannot overlap with an
            // update in progress.
            lock (_userCredentials)
            {
                InitCredentials();
            }

            // Subscribers see this manager as the sender, while the args come straight from the
            // detector.
            if (UserAccountLoggedIn != null)
            {
                UserAccountLoggedIn(this, args);
            }
        }

        void OnUserAccountLoggedOut(object sender, EventArgs args)
        {
            lock (_userCredentials)
            {
                InitCredentials();
            }

            if (UserAccountLoggedOut != null)
            {
                UserAccountLoggedOut(this, args);
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.UserAccount.ClientAdapter.Resource;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// Class defining the Account Verifier
    /// </summary>
    public sealed class AccountVerifier
    {
        // This lock object is used to lock the initialization of the AccountVerifier singleton
        // and any time the initialize flag is checked or changed.
        private readonly object _initializationLock = new object();

        /// <summary>
        /// Created lazily by Instance without a lock; ReplaceInstanceForTesting can swap it.
        /// </summary>
        static AccountVerifier _singletonInstance = null;
        string _clientName;
        string _clientCode;
        string _routingServiceClientKey;
        string _allClientRequiredScopes;
        AppCredentials _appCredentials;
        /// <summary>
        /// Shared so every caller of InitializeWithUserValidationAsync awaits the same first
        /// validation. Only the first call's forceLogin takes effect.
        /// </summary>
        Task _initialUserValidationWork;

        internal AccountVerifier()
        {
            IsInitialized = false;
            AccountService = new AccountService();
        }

        internal AccountVerifier(AccountService testAccountService)
        {
            IsInitialized = false;
            AccountService = testAccountService;
        }

        /// <summary>
        /// Gets the App Credentials
        /// </summary>
        public AppCredentials AppCredentials
        {
            // Note: It is safe to do this without a lock because this code is enforced to run on the main thread.
            get { return _appCredentials ?? (_appCredentials = new AppCredentials()); }
            set { _appCredentials = value; }
        }

        /// <summary>
        /// The em proxy max offline login days.
        /// </summary>
        public int MaxOfflineLoggedInDay
        {
            get { return  this.AccountService.MaxOfflineLoggedInDay; }
            set { this.AccountService.MaxOfflineLoggedInDay = value; }
        }

        /// <summary>
        /// Provides the UI for a customized user login experience.
        /// </summary>
        public ILoginDialogContentProvider LoginDialogContentProvider
        {
            get { return this.AccountService.LoginOptions.CustomContentProvider; }
            set { this.AccountService.LoginOptions.CustomContentProvider = value; }
        }

        /// <summary>
        /// Boolean determining whether the AccountVerifier has been initialized.
        /// </summary>
        public bool IsInitialized { get; private set; } = false;

        /// <summary>
        /// Add handler to get event that fires before user requests a logout, so the client can implement cancellation. 
        /// This is not fired on a programmatic logout (via <see cref="LogoutClient"/>).
        /// </summary>
        public event EventHandler<CancelEventArgs> PreviewUserAccountLogout;

        /// <summary>
        /// Add handler to get notified of logouts (excluding "forced" logouts).
        /// </summary>
        public event EventHandler UserAccountLogout;

        /// <summary>
        /// Async version of InitializeWithUserValidation, which may require an Access Token (AT) if there is no valid local token
        /// and it is a cold start or a manual login is required. This is performed on a thread pool thread.
        /// </summary>
        /// <param name="host">The composition host from which AccountVerifier can get information to initialize.</param>
        /// <param name="forceLogin">Determine if the login dialog should show.</param>
        public async Task InitializeWithUserValidationAsync(ICompositionHost host, bool forceLogin)
        {
            // The lock makes initialization and task creation happen once under concurrent calls.
            // The await stays outside because C# forbids await inside a lock.
            lock (_initializationLock)
            {
                if (!IsInitialized)
                {
                    // Throws ArgumentException when the host supplies no IUserAccountClient.
                    Initialize(host);
                }
                _initialUserValidationWork = _initialUserValidationWork ?? InitializeUserAccountAsync(host, forceLogin); 
            }

            await _initialUserValidationWork;
        }
        
        /// <summary>
        /// Initialize async system with specific client info and scopes.
        /// </summary>
        /// <remarks>
        /// When initializing AccountVerifier, it will always request "openid" and "profile" scopes.
        /// The "openid" scope is needed to get an identity token for communication with the service framework,
        /// including the User Account Service.
        /// The "profile" scope is needed to get user basic name info for caching
        /// This function can be called once only.
        /// </remarks>
        /// <example>
        /// This function should be called after the application object is initialized 
        /// <code language="C#">
        /// AccountVerifier.Instance.Initialize("<client-name>", "<client-code>", "<routing-service-client-key>", "<scopes>");
        /// </code>
        /// </example>
        public void Initialize(string clientName, string clientCode, string routingServiceClientKey, string allClientRequiredScopes)
        {
            lock (_initializationLock)
            {
                _clientName = clientName;
                _clientCode = clientCode;
                _routingServiceClientKey = routingServiceClientKey;

                // The scope parameter should have openid and profile at least
                var requiredScope = new HashSet<string>();
                ScopesStringToSet(allClientRequiredScopes, requiredScope);
                ScopesStringToSet(AccountManager.ScopesForBasicUserInfo, requiredScope); // For basic user info
                ScopesStringToSet(ScopesForCertAndSupp, requiredScope); // For support and certification
                _allClientRequiredScopes = ScopeSetToString(requiredScope);

                // IsInitialized becomes true only after client info is configured and cached
                // credentials are loaded into AppCredentials.
                IsInitialized = false;
                AccountService.ConfigureClientInfo(_clientName, _clientCode, _allClientRequiredScopes, 0, new LoginOptions());

                AccountManager.UserAccountLoggedIn += OnExternalLogin;
                AccountManager.UserAccountLoggedOut += OnExternalLogout;

                AccountManager.LoadCredentials(AppCredentials);

                IsInitialized = true;
            }
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static AccountVerifier Instance
        {
            get { return _singletonInstance ?? (_singletonInstance = new AccountVerifier()); }
        }

        /// <summary>
        /// Override the singleton for unit testing
        /// </summary>
        internal static AccountVerifier ReplaceInstanceForTesting(AccountVerifier testAccountVerifier)
        {
            var oldInstance = _singletonInstance;
            _singletonInstance = testAccountVerifier;
            return oldInstance;
        }

        /// <summary>
        /// Returns cached UserInfo that includes user name, company name, email.
        /// </summary>
        /// <remarks> 
        /// If it hasn't been cached, this function returns null.
        /// </remarks>
        public UserInfo UserInfo
        {
            get
            {
                // Returns null when nothing is cached. The name is empty when both cached names
                // are empty.
                var bi = AccountManager.CachedUserBasicInfo;
                if (bi == null)
                {
                    return null;
                }
                string userName;
                AppCredentials.TryParseUserName(bi, out userName);
                return new UserInfo(userName, bi.Email, bi.CompanyName);
            }
        }

        /// <summary>
        /// Get access token with default scopes: openid, profile, and other client required scopes.
        /// </summary>
        /// <param name="host">composition host</param>
        /// <param name="forceLogin">param that determines if login dialog should show</param>
        /// <returns> True if there is valid access token </returns>
        public async Task<bool> DoValidationAsync(ICompositionHost host, bool forceLogin)
        {
            var scheduler = host.GetSharedExportedValue<IScheduledActivityManager>();
            var validationResult = false;
            // DoValidation runs through the scheduler, on the UI thread when needed; the lambda
            // captures its result.
            await scheduler.RunUIActivityIfNecessaryAsync("validate account", () => validationResult = DoValidation(forceLogin, host.Dispatcher));
            return validationResult;
        }

        /// <summary>
        /// Get access token with default scopes: openid, profile, and other client required scopes.
        /// </summary>
        /// <param name="forceLogin">param that determines if login dialog should show</param>
        /// <param name="dispatcher">PlatformDispatcher of UI thread</param>
        /// <returns> True if there is valid access token </returns>
        public bool DoValidation(bool forceLogin, PlatformDispatcher dispatcher)
        {
            // Before initialization this returns false without touching the dispatcher or raising
            // events.
            if (!IsInitialized)
            {
                return false;
            }

            Verifier.VerifyArgumentIsNotNull(dispatcher, nameof(dispatcher));

            var masterToken = AccountManager.MasterTokenForSingleSignOn;

            // Get all client required scopes including openid and profile at least
            var requiredScope = new HashSet<string>();
            // Only basic-info and support/certification scopes are requested here; client scopes
            // merged in Initialize are not added.
            ScopesStringToSet(AccountManager.ScopesForBasicUserInfo, requiredScope); // For basic user info
            ScopesStringToSet(ScopesForCertAndSupp, requiredScope); // For support and certification
            var scopes = ScopeSetToString(requiredScope);

            // Fast path: a stored master token, cached basic info and no offline timeout. The
            // cached identity is shown at once and refreshed afterwards.
            if (!string.IsNullOrEmpty(masterToken) && AccountManager.CachedUserBasicInfo != null && !AccountService.IsOfflineTimeout)
            {
                // This prevents the toolkit level password protected properties reset 
                // to null value for invalid master token with valid basic infor token scenario
                AppCredentials.CopyFrom(AccountManager.CachedUserBasicInfo);
                AppCredentials.NotifyCredentialsChanged();

                string token = null;
                dispatcher.Invoke(() =>
                {
                    // The service may replace masterToken through ref. Invoke runs the request
                    // synchronously on the UI thread.
                    token = AccountService.GetAccessTokenWithScopes(scopes, forceLogin, ref masterToken);
                });

                // The stored master token is set but the service returned none, so the stored one
                // counts as invalid. The logout reports isInvalidMasterToken and validation fails.
                if (!string.IsNullOrEmpty(AccountManager.MasterTokenForSingleSignOn) && string.IsNullOrEmpty(masterToken))
                {
                    // It is needed to log out client side info if master token is invalid, such as changing password on web side then login on client side
                    // Follow up login logic in LogOut function, such as fetching access token.
                    this.LogOut(false, true);
                    return false;
                }

                // true is returned before support and certification status are loaded.
                // FetchClientWebResource runs later on the dispatcher.
                dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => FetchClientWebResource(token, masterToken));
                return true;
            }

            // Slow path: subscribers see IsValidating before a possibly blocking token request.
            AppCredentials.IsValidating = true;
            AppCredentials.NotifyCredentialsChanged();

            string accessTokenForUserInfoCertSupport = null;
            dispatcher.Invoke(() =>
            {
                accessTokenForUserInfoCertSupport = AccountService.GetAccessTokenWithScopes(scopes, forceLogin, ref masterToken);
            });

            if (!string.IsNullOrEmpty(accessTokenForUserInfoCertSupport))
            {
                // The saved master token may be the one just replaced by the service.
                AccountManager.SaveUserTokenForSingleSignOn(accessTokenForUserInfoCertSupport, masterToken);
            }
            else if (forceLogin && AccountService.IsOfflineTimeout)
            {
                // A forced login that fails after the offline timeout returns false without
                // raising CredentialsChanged.
                AppCredentials.IsValidating = false;
                return false;
            }

            UserCredentials cachedUserBasicInfo = AccountManager.CachedUserBasicInfo;
            if (cachedUserBasicInfo != null)
            {
                AppCredentials.CopyFrom(cachedUserBasicInfo);
                AppCredentials.NotifyCredentialsChanged();
            }
            else
            {
                // With no cached basic info, AppCredentials keeps its earlier state. That state is
                // persisted and its IsValid returned.
                AppCredentials.IsValidating = false;
                AppCredentials.NotifyCredentialsChanged();
                SaveAppCredentials();
                return AppCredentials.IsValid;
            }

            // Without a new access token, validity rests on the cached name alone.
            if (string.IsNullOrEmpty(accessTokenForUserInfoCertSupport))
            {
                AppCredentials.IsValidating = false;
                AppCredentials.NotifyCredentialsChanged();
                SaveAppCredentials();
                return AppCredentials.IsValid;
            }

            // A null masterToken makes FetchClientWebResource skip re-saving tokens, because they
            // were saved above.
            dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
                () => FetchClientWebResource(accessTokenForUserInfoCertSupport, null));

            AppCredentials.IsValidating = false;
            return AppCredentials.IsValid;
        }

        /// <summary>
        /// Get access tokens with the specified scopes.
        /// </summary>
        /// <param name="scopes">Space delimited scopes to request access token for.
        /// Must contain at least 1 valid scope. Clients must be granted permission to receive access tokens for
        /// privileged scopes.</param>
        /// <returns>Access token with the specified scopes. Returns null if OpenID token is unavailable.</returns>
        public string GetAccessTokenWithScopes(string scopes)
        {
            // Note, this function will store the new master token if the current one is out of date. 

            if (string.IsNullOrEmpty(scopes))
            {
                // Empty scopes throw. Without a stored master token, null is returned and the
                // service is never called.
                throw new ArgumentException(@"The provided scopes are empty or null", nameof(scopes));
            }

            if (string.IsNullOrEmpty(AccountManager.MasterTokenForSingleSignOn))
                return null;

            var cacheMasterToken = AccountManager.MasterTokenForSingleSignOn;
            var accessTokenWithScopes = AccountService.GetAccessTokenWithScopes(scopes, false, ref cacheMasterToken);

            // The master token is persisted, with no access token, only when the service replaced
            // it.
            if (cacheMasterToken != AccountManager.MasterTokenForSingleSignOn)
                AccountManager.SaveUserTokenForSingleSignOn(null, cacheMasterToken);

            return accessTokenWithScopes;
        }

        /// <summary>
        /// On login in external client, update client info
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Arguments.</param>
        void OnExternalLogin(object sender, EventArgs args)
        {
            // Validates without forcing the login dialog.
            DoValidation(false, (PlatformDispatcher)System.Windows.Application.Current.Dispatcher);
        }

        /// <summary>
        /// On logout in external client, logout this client
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Arguments.</param>
        void OnExternalLogout(object sender, EventArgs args)
        {
            // Not initiated here, so AccountService.Logout receives a null token, and
            // PreviewUserAccountLogout is not raised.
            LogOut(false);
        }

        /// <summary>
        /// Notify end user of UserAccount LogOut
        /// </summary>
        internal void OnUserAccountLogout(object sender, UserAccountLogoutEventArgs args)
        {
            if (UserAccountLogout != null)
            {
                UserAccountLogout(sender, args);
            }
        }

        /// <summary>
        /// Logs out the user, unless a <see cref="PreviewUserAccountLogout"/> handler cancels it.
        /// </summary>
        public void LogoutClient()
        {
            // Only this path can be cancelled; every other logout skips PreviewUserAccountLogout.
            if (PreviewUserAccountLogout != null)
            {
                var preLogoutArgs = new CancelEventArgs();
                PreviewUserAccountLogout(this, preLogoutArgs);
                if (preLogoutArgs.Cancel)
                {
                    return;
                }
            }

            LogOut(true);
        }

        /// <summary>
        /// Save the update to app credential
        /// </summary>
        internal void SaveAppCredentials()
        {
            AccountManager.SaveCredentials(AppCredentials);
        }

        void LogOut(bool initiatedFromThisClient, bool isInvalidMasterToken)
        {
            // Before initialization nothing is logged out and no event is raised.
            if (!IsInitialized)
            {
                return;
            }

            // Only a logout started by this client passes the master token to the service.
            AccountService.Logout(initiatedFromThisClient ? AccountManager.MasterTokenForSingleSignOn : null);

            // Order: Clear raises CredentialsChanged, the cleared state is persisted, then
            // UserAccountLogout is raised.
            AppCredentials.Clear();
            SaveAppCredentials();
            OnUserAccountLogout(this, new UserAccountLogoutEventArgs(initiatedFromThisClient, isInvalidMasterToken));
        }

        void LogOut(bool initiatedFromThisClient)
        {
            LogOut(initiatedFromThisClient, false);
        }

        /// <summary>
        /// Fetch client web resource
        /// </summary>
        void FetchClientWebResource(string accessToken, string masterToken)
        {
            if (string.IsNullOrEmpty(accessToken))
            {
                return;
            }

            // A master token arrives only from the fast path, where tokens were not yet saved.
            if (!string.IsNullOrEmpty(masterToken))
            {
                AccountManager.SaveUserTokenForSingleSignOn(accessToken, masterToken);

                // Updating the info again here for the scenario of external client changing the state of the server
                // such as the user changing their AER record while this client is running.
                if (AccountManager.CachedUserBasicInfo != null)
                {
                    AppCredentials.CopyFrom(AccountManager.CachedUserBasicInfo);
                    AppCredentials.NotifyCredentialsChanged();
                }
            }

            // Support and certification status are loaded into AppCredentials, then announced and
            // persisted.
            WebResourceSupport.LoadCertificationAndSupportStatus(_routingServiceClientKey, accessToken, AppCredentials);

            AppCredentials.NotifyCredentialsChanged();

            this.SaveAppCredentials();
        }

        private static void ScopesStringToSet(string scopes, HashSet<string> scopeSet)
        {
            if (string.IsNullOrEmpty(scopes))
            {
                return;
            }
            // Splits on single spaces and drops the empty entries left by repeated spaces: "a  b"
            // gives a and b.
            foreach (var token in scopes.Split(' ').Where(scope => !string.IsNullOrEmpty(scope)))
            {
                scopeSet.Add(token);
            }
        }

        private static string ScopeSetToString(IEnumerable<string> scopeSet)
        {
            var strBuilder = new StringBuilder();
            scopeSet.ForEach(scope => {
                strBuilder.Append(scope);
                strBuilder.Append(' ');
            });
            // Each scope is followed by a space and the last one is trimmed: a and b give "a b".
            // An empty set gives an empty string.
            return strBuilder.ToString().TrimEnd(' ');
        }

        void Initialize(ICompositionHost host)
        {
            var userAccountClient = GetUserAccountClientFromHost(host);
            if (userAccountClient == null)
            {
                throw new ArgumentException("No User Account Client info for user account component initialization");
            }
            Initialize(userAccountClient.ClientName, userAccountClient.ClientCode, 
                userAccountClient.ClientKeyOfRoutingService, userAccountClient.ClientRequiredScopes);
        }

        IUserAccountClient GetUserAccountClientFromHost(ICompositionHost host)
        {
            if (host == null)
            {
                return null;
            }
            // When several IUserAccountClient services exist, the first one is used.
            return host.GetSharedExportedValue<IApplicationFeatureSet>()
                .QueryService<IUserAccountClient>()
                .FirstOrDefault();
        }

        async Task InitializeUserAccountAsync(ICompositionHost host, bool forceLogin)
        {
            // Skipped when credentials are already valid or being validated.
            if (!AppCredentials.IsValid && !AppCredentials.IsValidating)
            {
                await DoValidationAsync(host, forceLogin);
                // The logger is found only after validation, so earlier change notifications were
                // not logged. The next line reports the current account.
                CredentialLogger.Initialize(host);
                CredentialLogger.UserAccountChanged(Instance.AppCredentials);
            }
        }

        internal AccountService AccountService { get; private set; }

        internal AccountManager AccountManager
        {
            get { return AccountService.AccountManager; }
        }

        /// <summary>
        /// Always requested, together with the client's own scopes.
        /// </summary>
        static readonly string ScopesForCertAndSupp = LocalizationHelpers.NotLocalized("wc:supportStatus wc:certificationLevel openid profile");
    }
}

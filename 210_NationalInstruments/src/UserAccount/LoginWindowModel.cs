/*
 * Drives a login window through an OAuth2 flow. Callers pass each window outcome to ProcessState,
 * which picks the next step, updates the shared credentials and tells the view what to show
 * through LoginModelStateChanged. Before any window opens, GetNextState runs preflight checks on
 * force-login, connectivity and cached, stale or valid credentials. Without a client id or secret,
 * the login page first registers a client, then requests an authorization code that is traded for
 * tokens. _previousState records the last step and decides how later window results and external
 * sign-on events are handled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.UserAccount
{
    partial class LoginWindowModel
    {
        /// <summary>
        /// The first five values are checks that GetPreflightState runs in turn. The last four are
        /// outcomes that InDoneState treats as final.
        /// </summary>
        enum PreflightState
        {
            ForceLogin = 0,
            Internet,
            CredentialsCached,
            CredentialsValid,
            CredentialsStale,
            WindowForUserInfo,
            WindowForConnectionError,
            WindowForLogin,
            AllowUse
        }   

        /// <summary>
        /// This is the last step ProcessState handled. It decides whether external sign-on events
        /// and window responses are acted on, and how the default branch treats a response.
        /// </summary>
        LoginWindowState _previousState;
        /// <summary>
        /// True while the open login page serves client registration rather than an
        /// authorization-code request. The default branch of ProcessState uses it to choose the
        /// response handler.
        /// </summary>
        bool _loginForRegisterClient = false;
        

        public event EventHandler<LoginWindowState> LoginModelStateChanged;

        #region Properties
        public Uri SourceUrl { get; set; }
        public Uri RedirectEndpoint { get; set; }
        /// <summary>
        /// This class never assigns this property. The caller must set it before reporting
        /// LoggedIn, because both response handlers parse it.
        /// </summary>
        public Uri AuthorizedEndpoint { get; set; }
        public string Locale { get; internal set; }
        public bool ShowUserInfo { get; internal set; }
        AccountManager AccountManager { get; }
        public UserCredentials UserCredentials { get; internal set; }
        public OAuth2Credentials Credentials { get; internal set; }

        /// <summary>
        /// Passed to AreCredentialsTimeout when cached credentials are checked during an offline
        /// forced login.
        /// </summary>
        public int MaxOfflineDays { get; set; }
        public bool IsForceLogin { get; set; }
        /// <summary>
        /// ErrorCode and ErrorMessage hold the last token-endpoint failure.
        /// AdjustCredentialsWithLastError reads them to decide which stored values to clear.
        /// </summary>
        int ErrorCode { get; set; }
        string ErrorMessage { get; set; }
        #endregion


        /// <summary>
        /// The constructor does not set Credentials. Credentials must be assigned before
        /// ProcessState or the external sign-on handlers run, since every path dereferences it.
        /// </summary>
        public LoginWindowModel(AccountManager accountManager)
        {
            AccountManager = accountManager;
            UserCredentials = new UserCredentials();
            IsTesting = false;
            InternetAccessibleForTesting = true;                
        }

        public void HandleExternalLoggedIn()
        {
            // This only acts while the login page is showing. It takes the single sign-on master
            // token and restarts the OAuth request, so the page can pick up the existing session.
            if (_previousState == LoginWindowState.ReadyForLogin)
            {
                Credentials.MasterToken = AccountManager.MasterTokenForSingleSignOn;
                ProcessState(LoginWindowState.ReadyForLogin);                
            }
        }

        public void HandleExternalLoggedOut()
        {
            // This only acts while user info is showing. The view then goes through the same local
            // logout path as a user logout.
            if (_previousState == LoginWindowState.ReadyForUserInfo)
            {
                ProcessState(LoginWindowState.LoggedOut);               
            }
        }


        /// <summary>
        /// Each case records the step in _previousState, and the block after the switch reads it. A
        /// LoggedOut step with ShowUserInfo reruns preflight and recurses on the result. A
        /// ReadyForUse result lands in the default branch, matches nothing and stops.
        /// </summary>
        public void ProcessState(LoginWindowState status)
        {
            Logger.Trace("{0} invoked with status {1}.", MethodInfo.GetCurrentMethod().Name, status);

            switch (status)
            {
                case LoginWindowState.ReadyForLogin:
                    StartOAuthProcess();
                    _previousState = LoginWindowState.ReadyForLogin;
                    break;
                case LoginWindowState.ReadyForLogout:
                case LoginWindowState.UserClickLogout:
                    // If no logout page can be shown, the logout happens locally at once, and the
                    // code after the switch then closes the view or reruns preflight.
                    if (ProcessLogout())
                    {
                        _previousState = LoginWindowState.UserClickLogout;
                    }
                    else
                    {
                        ProcessLoggedOut();
                        _previousState = LoginWindowState.LoggedOut;
                    }                    
                    break;
                case LoginWindowState.LoggedOut:
                    ProcessLoggedOut();
                    _previousState = LoginWindowState.LoggedOut;
                    break;
                case LoginWindowState.ReadyForUserInfo:
                    FetchingUserInfo();
                    _previousState = LoginWindowState.ReadyForUserInfo;
                    break;
                case LoginWindowState.InternetError:
                    RaiseLoginModelStateChanged(LoginWindowState.InternetError);
                    _previousState = LoginWindowState.InternetError;
                    break;
                case LoginWindowState.InvalidScope:
                    RaiseLoginModelStateChanged(LoginWindowState.CloseView);
                    _previousState = LoginWindowState.InvalidScope;
                    break;
                default:
                    // Window results only count while a login request is pending. A LoggedIn that
                    // arrives in any other step is ignored.
                    if (_previousState == LoginWindowState.ReadyForLogin)
                    {
                        if (_loginForRegisterClient)
                        {
                            ProcessClientRegistrationResponse(status);
                            // This returns before the code after the switch. After a successful
                            // registration, _previousState stays ReadyForLogin, so the next
                            // response is read as an authorization-code response.
                            return;
                        }
                        else if (ProcessAuthorizationCodeResposne(status))
                        {
                            _previousState = LoginWindowState.LoggedIn;
                        }
                    }
                    break;
            }

            if (_previousState == LoginWindowState.LoggedOut)
            {
                if (ShowUserInfo)
                {
                    var nextState = GetNextState();
                    _previousState = nextState;
                    ProcessState(nextState);               
                }
                else
                {
                    RaiseLoginModelStateChanged(LoginWindowState.CloseView);
                }
            }
            else if (_previousState == LoginWindowState.LoggedIn)
            {
                if (ShowUserInfo)
                {
                    FetchingUserInfo();
                    _previousState = LoginWindowState.ReadyForUserInfo;
                }
                else
                {
                    RaiseLoginModelStateChanged(LoginWindowState.CloseView);
                }
            }
        }

        internal LoginWindowState GetNextState()
        {
            // Example: with IsForceLogin false, cached credentials, internet up and a refresh that
            // fails while a master token exists, the chain runs ForceLogin, CredentialsCached,
            // Internet, CredentialsValid, WindowForLogin, and this returns ReadyForLogin.
            switch (GetPreflightState())
            {
                case PreflightState.WindowForUserInfo:
                    return LoginWindowState.ReadyForUserInfo;
                case PreflightState.WindowForConnectionError:
                    return LoginWindowState.InternetError;
                case PreflightState.WindowForLogin:
                    return LoginWindowState.ReadyForLogin;
                default:
                    return LoginWindowState.ReadyForUse;
            }
        }

        protected void RaiseLoginModelStateChanged(LoginWindowState state)
        {
            LoginModelStateChanged?.Invoke(this, state);            
        }

        internal bool IsTesting { get; set; }

        internal bool InternetAccessibleForTesting { get; set; }

        private void StartOAuthProcess()
        {
            // A missing redirect falls back to the default endpoint. If that is also null, the
            // flow stops with ServerSideError before any URL is built.
            if (string.IsNullOrEmpty(Credentials.RedirectEndpoint))
            {
                if (OAuth2Support.DefaultRedirectEndpoint == null)
                {
                    _previousState = LoginWindowState.ServerSideError;
                    RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                    return;
                }
                Credentials.RedirectEndpoint = OAuth2Support.DefaultRedirectEndpoint.ToString();
            }           

            // A client id or secret can be empty because AdjustCredentialsWithLastError cleared it
            // after an invalid_client error. That sends the flow back through registration.
            if (string.IsNullOrEmpty(Credentials.ClientId) || string.IsNullOrEmpty(Credentials.ClientSecret))
            {
                RequestForClientRegistration();
            }
            else
            {
                RequestForAuthorizationCode();
            }
        }

        private void RequestForClientRegistration()
        {
            // The "token" response type makes the page redirect with the tokens in its parameters.
            // ProcessClientRegistrationResponse parses them against the same default endpoint.
            var url = OAuth2Support.GetTheFormattedLoginUrl("BootstrapNG1", "oauth:clientRegistration:c", 
                "token", Credentials.MasterToken, Credentials.ClientCode, Locale);
            SourceUrl = url;
            RedirectEndpoint = OAuth2Support.DefaultRedirectEndpoint;
            RaiseLoginModelStateChanged(LoginWindowState.Login);
            _loginForRegisterClient = true;
        }

        private void RequestForAuthorizationCode()
        {
            var url = OAuth2Support.GetTheFormattedLoginUrl(Credentials.ClientId, Credentials.AllRequiredScopes, "code", Credentials.MasterToken, 
                Credentials.ClientCode, Locale);            
            SourceUrl = url;
            // new Uri throws on a malformed string. StartOAuthProcess has made sure this is not
            // empty, but it has not checked its format.
            RedirectEndpoint =new Uri(Credentials.RedirectEndpoint);
            RaiseLoginModelStateChanged(LoginWindowState.Login);
            _loginForRegisterClient = false;
        }

        private void ProcessClientRegistrationResponse(LoginWindowState status)
        {            
            RaiseLoginModelStateChanged(LoginWindowState.WaitingView);
            // InvalidClient during registration is final and shows ServerSideError. Any other
            // non-LoggedIn status is stored as the step, which stops later responses from being
            // processed.
            if (status == LoginWindowState.InvalidClient)
            {
                _previousState = LoginWindowState.ServerSideError;
                RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                return;
            }
            else if (status != LoginWindowState.LoggedIn)
            {
                _previousState = status;
                return;
            }

            var response = new Dictionary<string, string>();
            if (!OAuth2Support.IsAuthorizedWithParameter(AuthorizedEndpoint, OAuth2Support.DefaultRedirectEndpoint, response))
            {
                _previousState = LoginWindowState.ServerSideError;
                RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                return;
            }
            if (!response.ContainsKey("access_token") ||!response.ContainsKey("ni_session"))
            {
                _previousState = LoginWindowState.ServerSideError;
                RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                return;
            }

            // The registration access token and the new master token are stored before
            // RegisterClient is called, because it receives the whole credentials object.
            Credentials.AccessToken = response["access_token"];
            Credentials.MasterToken = response["ni_session"];
            if (!RegisterClient(Credentials))
            {
                _previousState = LoginWindowState.ServerSideError;
                RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                return;
            }

            // On success this reopens the page for an authorization code. _loginForRegisterClient
            // becomes false, so the next response goes to ProcessAuthorizationCodeResposne.
            RequestForAuthorizationCode();        
        }

        private bool ProcessAuthorizationCodeResposne(LoginWindowState status)
        {
            RaiseLoginModelStateChanged(LoginWindowState.WaitingView);
            if (status == LoginWindowState.InvalidClient)
            {
                // A rejected client triggers a fresh registration. _previousState stays
                // ReadyForLogin, so the registration response is still accepted.
                RequestForClientRegistration();
                return false;
            }

            if (status != LoginWindowState.LoggedIn)
            {
                return false;
            }

            var response = new Dictionary<string, string>();
            if (status == LoginWindowState.LoggedIn)
            {
                if (OAuth2Support.IsAuthorizedWithParameter(AuthorizedEndpoint, new Uri(Credentials.RedirectEndpoint), response))
                {
                    if (response.ContainsKey("code") && response.ContainsKey("ni_session"))
                    {
                        Credentials.AuthorizationCode = response["code"];
                        // "ni_session" is taken only when it comes with "code".
                        Credentials.MasterToken = response["ni_session"];
                    }
                }
            }
            // The code is exchanged for refresh and access tokens first, and then an access token
            // for the required scope is requested. If the exchange fails, the second call is
            // skipped. A missing or empty authorization code makes the exchange return false.
            if (!ExchangeAuthorizationCodeToTokens(Credentials) ||
                !GetAccessTokenFromRefreshToken(Credentials, Credentials.RequiredScopeForAccessToken))
            {
                RaiseLoginModelStateChanged(LoginWindowState.ServerSideError);
                return false;
            }

            // IsValid and ValidateDate are what the preflight validity check reads on later runs.
            Credentials.IsValid = true;
            Credentials.ValidateDate = DateTime.Now;
            return true;
        }

        private bool ProcessLogout()
        {            
            // The URL is built before the checks. A null URL, a missing logout redirect or an
            // empty master token all return false, and the caller then logs out locally.
            Uri url = OAuth2Support.GetTheFormattedLogoutUrl(Credentials.ClientId, Credentials.MasterToken, Credentials.ClientCode, Locale);
            if (url == null || OAuth2Support.LogoutRedirectEndpoint == null || string.IsNullOrEmpty(Credentials.MasterToken))
            {
                return false;
            }
            SourceUrl = url;
            RedirectEndpoint = OAuth2Support.LogoutRedirectEndpoint;
            RaiseLoginModelStateChanged(LoginWindowState.Logout);
            return true;
        }

        private void ProcessLoggedOut()
        {
            Credentials.MasterToken = string.Empty;
            Credentials.Clear();         
            AccountManager.Logout();
        }

        private bool ExchangeAuthorizationCodeToTokens(IOAuth2Credentials credentials)
        {            
            // With no code, this returns false without contacting the server and leaves ErrorCode
            // unchanged.
            if (string.IsNullOrEmpty(credentials.AuthorizationCode))
            {
                return false;
            }

            int? errorCode;
            var response = OAuth2Support.ObtainTokensFromAuthorizationCode(credentials.AuthorizationCode, credentials.ClientId, 
                credentials.ClientSecret, credentials.RedirectEndpoint, out errorCode);
            // Only ErrorCode is updated here, and AdjustCredentialsWithLastError is not called. A
            // failed exchange therefore clears no stored credentials.
            if (errorCode !=null)
            {
                ErrorCode = (int)errorCode;
                return false;
            }
            credentials.RefreshToken = (string)response["refresh_token"];
            credentials.AccessToken = (string)response["access_token"];
            return true;
        }

        private void FetchingUserInfo()
        {
            // The access token is saved here so it can be restored at the end. A token requested
            // for the basic-info scopes does not replace the stored one, but any rotated refresh
            // token is kept.
            var accessToken = Credentials.AccessToken;           
            // The remote path needs internet, a ready endpoint and a successful refresh. Otherwise
            // cached basic info is copied, if there is any, and UserInfo is raised in every case.
            if (IsInternetAccessible() && OAuth2Support.IsOAuthEndpointReady &&
                GetAccessTokenFromRefreshToken(Credentials, AccountManager.ScopesForBasicUserInfo))
            {
                int? errorCode;
                var response = OAuth2Support.GetUserBasicInfoFromAccessToken(Credentials.AccessToken, out errorCode);
                if (errorCode == null && response.Count > 0)
                {
                    OAuth2Support.InitUserCredentials(response, UserCredentials);
                }
                // This runs even when the info request failed, as long as the refresh succeeded.
                AccountManager.SaveUserTokenForSingleSignOn(Credentials.AccessToken, Credentials.MasterToken);
            }
            else if (AccountManager.CachedUserBasicInfo != null)
            {
                UserCredentials.CopyFrom(AccountManager.CachedUserBasicInfo);
            }
            Credentials.AccessToken = accessToken;
            RaiseLoginModelStateChanged(LoginWindowState.UserInfo);
        }

        /// <summary>
        /// Obtain the new access token using existing refresh token.
        /// </summary>
        private bool GetAccessTokenFromRefreshToken(IOAuth2Credentials credentials, string scopesForAccessToken)
        {
            // An empty refresh token, for example one cleared after invalid_grant, fails at once
            // with no network call.
            if (string.IsNullOrEmpty(credentials.RefreshToken))
            {
                return false;
            }

            int? errorCode;
            var response = OAuth2Support.ObtainScopeTokenFromRefreshToken(credentials.RefreshToken, credentials.ClientId, 
                credentials.ClientSecret, scopesForAccessToken, out errorCode);
            if (errorCode != null)
            {
                if (response.ContainsKey("error"))
                {
                    // ErrorMessage is replaced only when the response carries an "error" field.
                    // Otherwise it keeps its earlier value.
                    ErrorMessage = (string)response["error"];
                }
                ErrorCode = (int)errorCode;
                AdjustCredentialsWithLastError(credentials);                
                return false;
            }
            credentials.AccessToken = (string)response["access_token"];
            // The refresh token is replaced only when the server returns a new one. Otherwise the
            // existing one is kept.
            if (response.ContainsKey("refresh_token"))
            {
                credentials.RefreshToken = (string)response["refresh_token"];
            }
            return true;
        }

        private void AdjustCredentialsWithLastError(IOAuth2Credentials credentials)
        {
            // Clearing the client id and secret makes the next StartOAuthProcess register a new
            // client.
            if (ErrorCode == 401 && ErrorMessage == "invalid_client")
                // clear client_id and client_secret
            {
                credentials.ClientId = string.Empty;
                credentials.ClientSecret = string.Empty;
            }
            if (ErrorCode == 400 && ErrorMessage == "invalid_grant")
                // clear refresh_token
            {
                // Clearing the refresh token makes later refresh attempts return false, so the
                // validity check sends the user to login when a master token exists or
                // IsForceLogin is set.
                credentials.RefreshToken = string.Empty;
            }
        }

        #region Preflight Logic
        private PreflightState GetPreflightState()
        {
            // The map covers all five non-final states, so the loop never looks up a missing key.
            var stateActionMapping = new Dictionary<PreflightState, Func<PreflightState>>()
                {
                    { PreflightState.ForceLogin, CheckForceLoginState },
                    { PreflightState.Internet, CheckInternetState },
                    { PreflightState.CredentialsCached, CheckCredentialsCachedState },
                    { PreflightState.CredentialsStale, CheckCredentialsStaleState },
                    { PreflightState.CredentialsValid, CheckCredentialsValidityState }
                };

            PreflightState curState = PreflightState.ForceLogin;
            // The loop always ends. Internet moves to CredentialsCached only when IsForceLogin is
            // set, and CredentialsCached moves to Internet only when it is not, so no cycle is
            // possible.
            while (!InDoneState(curState))
            {
                curState = stateActionMapping[curState]();
            }

            return curState;
        }

        static bool InDoneState(PreflightState curState)
        {
            return curState == PreflightState.AllowUse || 
                curState == PreflightState.WindowForLogin || 
                curState == PreflightState.WindowForUserInfo ||
                curState == PreflightState.WindowForConnectionError;
        }

        private PreflightState CheckCredentialsValidityState()
        {
            // The refresh here is a network call. On failure it may clear the client id, secret or
            // refresh token as a side effect.
            if (Credentials.IsValid && GetAccessTokenFromRefreshToken(Credentials, Credentials.RequiredScopeForAccessToken))
            {
                Credentials.ValidateDate = DateTime.Now;
                return ShowUserInfo? PreflightState.WindowForUserInfo : PreflightState.AllowUse;
            }
            // Setting IsValid to false means a later preflight fails the first test here, even
            // before any refresh is tried.
            if (IsForceLogin || !string.IsNullOrEmpty(Credentials.MasterToken))
            {
                Credentials.IsValid = false;
                return PreflightState.WindowForLogin;        
            }
            return PreflightState.AllowUse;
        }

        private PreflightState CheckCredentialsStaleState()
        {
            // This is reached only for a forced login without internet. Cached credentials past
            // MaxOfflineDays show the connection error, and otherwise offline use is allowed.
            return Credentials.AreCredentialsTimeout(MaxOfflineDays)? PreflightState.WindowForConnectionError 
                : ShowUserInfo ? PreflightState.WindowForUserInfo: PreflightState.AllowUse;
        }

        private PreflightState CheckCredentialsCachedState()
        {
            if (IsForceLogin)
            {
                // A forced login with no internet and no cache cannot proceed, so it shows the
                // connection error.
                return Credentials.IsCached ? PreflightState.CredentialsStale : PreflightState.WindowForConnectionError;
            }
            return Credentials.IsCached ? PreflightState.Internet : PreflightState.AllowUse;
        }

        private PreflightState CheckInternetState()
        {
            if (IsInternetAccessible())
            {
                return PreflightState.CredentialsValid;
            }
            // Without internet, a non-forced start is allowed to run. A forced one falls back to
            // the cached-credential checks.
            return IsForceLogin ? PreflightState.CredentialsCached : PreflightState.AllowUse;
        }

        private PreflightState CheckForceLoginState()
        {
            return IsForceLogin? PreflightState.Internet: PreflightState.CredentialsCached; 
        }

        private bool IsInternetAccessible()
        {
            // In tests, the native check is replaced by InternetAccessibleForTesting. In both
            // branches, a null default redirect endpoint counts as offline.
            if (IsTesting)
            {
                return InternetAccessibleForTesting && OAuth2Support.DefaultRedirectEndpoint != null;
            }
            const int connectionFlag = 0;
            int flags = connectionFlag; 
            // Don't use flag NETWORK_ALIVE,checking internet connection to test machine.
            return NativeMethods.InternetGetConnectedState(ref flags, 0) && OAuth2Support.DefaultRedirectEndpoint != null;
        }
        #endregion
    }    
}

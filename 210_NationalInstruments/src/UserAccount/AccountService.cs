namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// A client's way into the user account: it names the client, keeps its OAuth 2.0 credentials in the client's
    /// section of the shared credentials file, and runs the sign-in model's decisions to get access tokens.
    /// </summary>
    /// <remarks>
    /// The sign-in window that would show the login, logout and user-info pages is not in the tree. Where the model
    /// asks for it (a login, or a connection error), no token is returned; a logout clears the client's tokens at once,
    /// as the model does when no logout page can be shown.
    /// </remarks>
    public class AccountService
    {
        private OAuth2Credentials _credentials;

        /// <summary>
        /// Creates the service and its account manager, which only an authorized caller gets.
        /// </summary>
        public AccountService()
        {
            AccountManager = new AccountManager();
            LoginOptions = new LoginOptions();
        }

        public AccountManager AccountManager { get; }

        public LoginOptions LoginOptions { get; set; }

        /// <summary>
        /// How many days after its last validation a sign-in still counts while the service can't be reached.
        /// </summary>
        public int MaxOfflineLoggedInDay { get; set; }

        /// <summary>
        /// True when the client's last validation is older than <see cref="MaxOfflineLoggedInDay"/>.
        /// </summary>
        public bool IsOfflineTimeout => _credentials.AreCredentialsTimeout(MaxOfflineLoggedInDay);

        /// <summary>
        /// Names the client and loads the credentials it saved before.
        /// </summary>
        /// <param name="clientName">The client's section in the credentials file.</param>
        /// <param name="clientCode">The code of the product, sent with the login and the client registration.</param>
        /// <param name="allRequiredScopes">Every scope the client's users consent to at login.</param>
        /// <param name="parentWindowHandle">The owner of the sign-in window, which is not in the tree.</param>
        /// <param name="options">The sign-in window's options.</param>
        public void ConfigureClientInfo(string clientName, string clientCode, string allRequiredScopes, int parentWindowHandle, LoginOptions options)
        {
            AccountManager.ClientName = clientName;
            LoginOptions = options;
            _credentials = new OAuth2Credentials { ClientCode = clientCode, AllRequiredScopes = allRequiredScopes };
            AccountManager.LoadCredentials(_credentials);
        }

        /// <summary>
        /// Gets an access token for the scopes from the client's refresh token; a forced login also asks for one
        /// when there is no usable sign-in.
        /// </summary>
        /// <param name="scopes">The space-separated scopes of the token.</param>
        /// <param name="forceLogin">Whether a sign-in is required.</param>
        /// <param name="masterToken">The session to sign in with; on return, the client's session.</param>
        /// <returns>The access token, or null when there is none.</returns>
        public string GetAccessTokenWithScopes(string scopes, bool forceLogin, ref string masterToken)
        {
            _credentials.MasterToken = masterToken;
            _credentials.RequiredScopeForAccessToken = scopes;
            _credentials.AccessToken = string.Empty;

            var model = CreateModel();
            model.IsForceLogin = forceLogin;
            var state = model.GetNextState();

            // A refresh may have rotated or cleared the refresh token and renewed the validation date.
            AccountManager.SaveCredentials(_credentials);
            masterToken = _credentials.MasterToken;

            if (state == LoginWindowState.ReadyForLogin || state == LoginWindowState.InternetError || string.IsNullOrEmpty(_credentials.AccessToken))
            {
                return null;
            }
            return _credentials.AccessToken;
        }

        /// <summary>
        /// Ends the client's sign-in: its tokens are cleared and the logout is recorded for the other clients.
        /// </summary>
        /// <param name="masterToken">The session to end, or null when another client ended it.</param>
        public void Logout(string masterToken)
        {
            _credentials.MasterToken = masterToken;
            CreateModel().ProcessState(LoginWindowState.LoggedOut);
            AccountManager.SaveCredentials(_credentials);
        }

        private LoginWindowModel CreateModel()
        {
            return new LoginWindowModel(AccountManager)
            {
                Credentials = _credentials,
                Locale = LoginOptions.Locale,
                MaxOfflineDays = MaxOfflineLoggedInDay
            };
        }
    }
}

/*
 * Sets up an AccountService with a fixed client name and scopes, the caller's client code and an
 * optional locale. It then fetches an access token for those scopes, saves that token for single
 * sign-on and reads the cached profile id. On success it writes the profile id and the token to
 * standard output on two lines. Failures are raised as the tool's own exceptions, so Main can map
 * them to exit codes.
 */
using System;
using NationalInstruments.Installers.UAUWrapper.Exceptions;
using NationalInstruments.UserAccount;

namespace NationalInstruments.Installers.UAUWrapper
{
    internal class UAUWrapper
    {
        private readonly CommandLineHandler _commandLineHandler;

        private AccountService _userAccountService;

        private string _userProfileId;

        private string _accessTokenForUserInfo;

        private readonly string _userAccountServiceClientName = "MetaSuite Installer";

        private readonly string _userAccountServiceScopes = "wc:entitlement:r openid profile";

        public UAUWrapper(CommandLineHandler commandLineHandler, string clientCode)
        {
            this._commandLineHandler = commandLineHandler;

            try {
                this._userAccountService = new AccountService();
                LoginOptions options = new LoginOptions();
                // The locale is set only when one was parsed; otherwise LoginOptions keeps its own
                // default.
                if (!String.IsNullOrEmpty(this._commandLineHandler.Locale)) {
                    options.Locale = this._commandLineHandler.Locale;
                }
                this._userAccountService.ConfigureClientInfo(
                    this._userAccountServiceClientName,
                    clientCode,
                    this._userAccountServiceScopes,
                    0,
                    options);
            } catch {
                throw new UAUBinariesNotFound("UAU binaries could not be found or loaded.");
            }
        }

        /// <summary>
        /// When the profile id is blank, nothing is printed and no exception is raised, so the
        /// process still exits with code 0.
        /// </summary>
        public void OutputUserProfileId()
        {
            if (!this.GetUserProfileId())
            {
                return;
            }

            Console.WriteLine(this._userProfileId);
            Console.WriteLine(this._accessTokenForUserInfo);
        }

        private bool GetUserProfileId()
        {
            this.EnsureUAUIsLoaded();

            var tokenErrorMessage = string.Empty;
            // tokenErrorMessage is filled by reference here and passed on unchanged to
            // SaveUserTokenForSingleSignOn.
            this._accessTokenForUserInfo = this._userAccountService.GetAccessTokenWithScopes(this._userAccountServiceScopes, true, ref tokenErrorMessage);
            if (String.IsNullOrWhiteSpace(_accessTokenForUserInfo))
            {
                throw new InvalidTokenFromUAU("The AccessTokenForUserInfo returned from UAU's GetAccessTokenWithScopes method returned invalid.");
            }

            this._userAccountService.AccountManager.SaveUserTokenForSingleSignOn(this._accessTokenForUserInfo, tokenErrorMessage);
            // If no cached basic info exists, the null-conditional yields a null id, so this
            // method returns false.
            this._userProfileId = this._userAccountService.AccountManager.CachedUserBasicInfo?.ProfileId;

            return !String.IsNullOrWhiteSpace(this._userProfileId);
        }

        private void EnsureUAUIsLoaded()
        {
            if (this._userAccountService == null)
            {
                throw new UnexpectedInternalError("Internal UAU object has unexpectedly become null.");
            }
        }
    }
}

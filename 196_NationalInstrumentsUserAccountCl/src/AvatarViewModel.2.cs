/*
 * Holds the avatar's display state and reads every value live from the shared
 * AccountVerifier.Instance credentials instead of caching it. OnLoaded must run first. It stores
 * the host that login uses, configures the verifier once from the host's first IUserAccountClient,
 * subscribes to credential changes and starts validation if none is in progress. When credentials
 * change, OnCredentialsChanged hides the drop-down on invalid credentials and re-announces the
 * bound display properties. OnUnloaded removes that subscription.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;

using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal class AvatarViewModel : INotifyPropertyChanged
    {
        private bool _isDropDownWindowVisible;

        internal ICompositionHost Host { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Fire-and-forget handler: the click event returns before validation finishes. Host comes
        /// from OnLoaded, and the flag passed is true, where start-up validation passes false.
        /// </summary>
        internal async void OnUserClickLogin(object sender, EventArgs args)
        {
           await AccountVerifier.DoValidationAsync(Host, true);
        }

        internal void OnUserClickLogout(object sender, EventArgs args)
        {
            AccountVerifier.LogoutClient();
        }

        private void OnCredentialsChanged(object sender, EventArgs args)
        {
            var credentials = AccountVerifier.Instance.AppCredentials;
            if (!credentials.IsValid)
            {
                // Setting this raises IsDropDownWindowVisible, which makes AvatarControl remove
                // the drop-down adorner when credentials become invalid.
                IsDropDownWindowVisible = false;
            }

            // Raised by name so bindings re-read these computed properties; each string must match
            // a property name exactly.
            OnPropertyChanged("UserNameDisplay");
            OnPropertyChanged("Email");
            OnPropertyChanged("MyNIProfileLink");
            OnPropertyChanged("CertificationInfo");
            OnPropertyChanged("CertificationInfoVisibility");

            CredentialLogger.UserAccountChanged(credentials);
        }

        public AccountVerifier AccountVerifier
        {
            get { return AccountVerifier.Instance; }
        }

        public AvatarViewModel()
        {
            _isDropDownWindowVisible = false;
        }

        public async void UserAccountInitialization()
        {
            // Skips validation when credentials are already valid or a validation is already
            // running, so repeated loads do not start a second one.
            if (!AccountVerifier.Instance.AppCredentials.IsValid && !AccountVerifier.Instance.AppCredentials.IsValidating)
            {
                await AccountVerifier.DoValidationAsync(Host, false);
            }
        }

        public void OnLoaded(ICompositionHost host)
        {
            Host = host;
            // Client info is configured once per verifier; later loads reuse it and do not consult
            // the host for it again.
            if (!AccountVerifier.IsInitialized)
            {
                var userAccountClient = GetUserAccountClientFromHost(host);
                if (userAccountClient == null)
                {
                    throw new ArgumentException("No User Account Client info for user account component initialization");
                }

                AccountVerifier.ConfigureClientInfo(userAccountClient.ClientName,
                    userAccountClient.ClientCode,
                    userAccountClient.ClientKeyOfRoutingService,
                    userAccountClient.ClientRequiredScopes);
            }

            // Subscribed on every load and removed in OnUnloaded, so each Loaded must be paired
            // with an Unloaded to avoid duplicate handlers.
            AccountVerifier.Instance.AppCredentials.CredentialsChanged += OnCredentialsChanged;
            // Not awaited: validation continues after OnLoaded returns.
            UserAccountInitialization();
            CredentialLogger.Initialize(host);
            CredentialLogger.UserAccountChanged(AccountVerifier.Instance.AppCredentials);
        }

        public void OnUnloaded()
        {
            AccountVerifier.Instance.AppCredentials.CredentialsChanged -= OnCredentialsChanged;
        }

        public LogInStatus CurrentLogInStatus
        {
            get
            {
                // Validating is checked first, so credentials that are both valid and validating
                // report Processing rather than LoggedIn.
                if (AccountVerifier.Instance.AppCredentials.IsValidating)
                {
                    return LogInStatus.Processing;
                }

                if (AccountVerifier.Instance.AppCredentials.IsValid)
                {
                    return LogInStatus.LoggedIn;
                }

                return LogInStatus.NotLogIn;
            }
        }

        public bool IsDropDownWindowVisible
        {
            get
            {
                return _isDropDownWindowVisible;
            }
            set
            {
                // Notifies even when the value is unchanged, so setting true again reruns
                // ShowAdorner in AvatarControl, which removes the adorner before adding it.
                _isDropDownWindowVisible = value;
                OnPropertyChanged("IsDropDownWindowVisible");
            }
        }

        public string UserNameDisplay
        {
            get
            {
                if (AccountVerifier.Instance.AppCredentials == null)
                {
                    return Resource.LocalizedStrings.Login;
                }

                // Falls back to the localized login text whenever credentials are missing or not
                // valid.
                return AccountVerifier.Instance.AppCredentials.IsValid ? AccountVerifier.Instance.AppCredentials.UserName : Resource.LocalizedStrings.Login;
            }
        }

        public string CertificationInfo
        {
            get
            {
                return AccountVerifier.Instance.AppCredentials != null ? AccountVerifier.Instance.AppCredentials.CertificationLevel : string.Empty;
            }
        }

        public Visibility CertificationInfoVisibility
        {
            get
            {
                // Collapsed when CertificationInfo is null or empty, so the certification line
                // only shows when a level string is present.
                return string.IsNullOrEmpty(CertificationInfo) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string Email
        {
            get
            {
                return AccountVerifier.Instance.AppCredentials != null ? AccountVerifier.Instance.AppCredentials.Email : string.Empty;
            }
        }

        public Uri MyNIProfileLink
        {
            get
            {
                if (AccountVerifier.Instance.AppCredentials == null)
                {
                    return null;
                }

                // An empty profile link falls back to a fixed dashboard address.
                return string.IsNullOrEmpty(AccountVerifier.Instance.AppCredentials.MyNIProfileLink) ? new Uri("http://www.vendor.example/account/dashboard/") : new Uri(AccountVerifier.Instance.AppCredentials.MyNIProfileLink);
            }
        }

        public string MyNIProfile
        {
            get
            {
                return Resource.LocalizedStrings.MyNIProfile;
            }
        }

        public string Logout
        {
            get
            {
                return Resource.LocalizedStrings.Logout;
            }
        }

        private IUserAccountClient GetUserAccountClientFromHost(ICompositionHost host)
        {
            // A null host yields null, which makes OnLoaded throw ArgumentException.
            if (host == null)
            {
                return null;
            }

            var splitHostFeatureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();

            // Only the first registered IUserAccountClient is used.
            return splitHostFeatureSet.QueryService<IUserAccountClient>().FirstOrDefault();
        }
    }
}

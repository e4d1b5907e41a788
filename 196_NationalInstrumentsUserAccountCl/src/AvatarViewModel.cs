/*
 * View model for the avatar control, exposing login status and credential-based display values
 * read from the shared AccountVerifier instance. OnLoaded stores the composition host, subscribes
 * to credential changes, starts a token logon without awaiting it and pushes one round of
 * notifications, and OnUnloaded removes the subscription. Each credential change closes the
 * drop-down when credentials are invalid and re-raises notifications for the dependent display
 * properties. The login handler passes the stored Host to AccountVerifier, so OnLoaded is expected
 * to have run first.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using UserAccountResources = NationalInstruments.UserAccount.ClientAdapter.Resource;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal class AvatarViewModel : INotifyPropertyChanged
    {
        private bool _isDropDownWindowVisible;

        internal ICompositionHost Host { get; private set; }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        #region Public event handle
        /* Event fired when user click LogIn image*/
        internal async void OnUserClickLogin(object sender, EventArgs args)
        {
            await AccountVerifier.DoValidationAsync(Host, true);
        }

        /* Event fired when user click Logout link*/
        internal void OnUserClickLogout(object sender, EventArgs args)
        {
            AccountVerifier.LogoutClient();
        }
        #endregion

        #region Private event handle
        /* Event fired when AppCredentials publish its info*/
        private void OnCredentialsChanged(object sender, EventArgs args)
        {
            // dismiss the drop down window when credentials is not valid.
            if (!AccountVerifier.AppCredentials.IsValid)
            {
                // The setter raises IsDropDownWindowVisible, which makes the control remove its
                // adorner.
                IsDropDownWindowVisible = false;
            }

            // notify UIs depends on credentials that properties got updated
            OnPropertyChanged("UserNameDisplay");
            // These names must match the property names exactly or bindings miss the update;
            // CurrentLogInStatus is not notified and is read fresh by the control on each click.
            OnPropertyChanged("Email");
            OnPropertyChanged("MyNIProfileLink");
            OnPropertyChanged("CertificationInfo");
            OnPropertyChanged("CertificationInfoVisibility");
        }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Every read returns the shared Instance, so all avatar view models see the same
        /// credentials.
        /// </summary>
        public AccountVerifier AccountVerifier => AccountVerifier.Instance;

        #endregion

        #region Constructor
        public AvatarViewModel()
        {
            _isDropDownWindowVisible = false;
        }

        public void OnLoaded(ICompositionHost host)
        {
            // Stored before validation starts because the login handler passes this Host to
            // AccountVerifier.
            Host = host;

            // Register AppCredentials change event
            AccountVerifier.AppCredentials.CredentialsChanged += OnCredentialsChanged;

            // Try token logon
            AsyncHelpers.IgnoreAwait(AccountVerifier.InitializeWithUserValidationAsync(host, false));

            // Called once directly so values already present before the subscription reach the
            // bindings, and an invalid session closes the drop-down.
            OnCredentialsChanged(this, EventArgs.Empty);
        }

        public void OnUnloaded()
        {
            AccountVerifier.AppCredentials.CredentialsChanged -= OnCredentialsChanged;
        }

        #endregion

        #region ViewModel Logic
        public LogInStatus CurrentLogInStatus
        {
            get
            {
                // Validating is checked first, so IsValidating true with IsValid true still yields
                // Processing.
                if (AccountVerifier.AppCredentials.IsValidating)
                {
                    return LogInStatus.Processing;
                }
                if (AccountVerifier.AppCredentials.IsValid)
                {
                    return LogInStatus.LoggedIn;
                }

                return LogInStatus.NotLogIn;
            }
        }

        public bool IsDropDownWindowVisible
        {
            get { return _isDropDownWindowVisible; }
            set
            {
                // There is no equality check, so setting true again re-raises the event and the
                // control removes and re-adds the adorner.
                _isDropDownWindowVisible = value;
                OnPropertyChanged("IsDropDownWindowVisible");
            }
        }
        #endregion

        /// <summary>
        /// Falls back to the localized login text when credentials are null or not valid.
        /// </summary>
        public string UserNameDisplay => AccountVerifier.AppCredentials == null
            ? UserAccountResources.LocalizedStrings.Login
            : (AccountVerifier.AppCredentials.IsValid
                ? AccountVerifier.AppCredentials.UserName
                : UserAccountResources.LocalizedStrings.Login);

        public string CertificationInfo => AccountVerifier.AppCredentials == null
            ? string.Empty
            : AccountVerifier.AppCredentials.CertificationLevel;

        /// <summary>
        /// Collapsed for a null or empty level, for example when every certification has expired.
        /// </summary>
        public Visibility CertificationInfoVisibility => string.IsNullOrEmpty(CertificationInfo)
            ? Visibility.Collapsed
            : Visibility.Visible;

        public string Email => AccountVerifier.AppCredentials == null
            ? string.Empty
            : AccountVerifier.AppCredentials.Email;

        public Uri MyNIProfileLink
        {
            get
            {
                if (AccountVerifier.AppCredentials == null)
                {
                    return null;
                }

                // An empty link falls back to a fixed profile address; a non-empty value that is
                // not an absolute URI makes the Uri constructor throw UriFormatException.
                return string.IsNullOrEmpty(AccountVerifier.AppCredentials.MyNIProfileLink)
                    ? new Uri("http://www.vendor.example/profile/dashboard/")
                    : new Uri(AccountVerifier.AppCredentials.MyNIProfileLink);
            }
        }

        public string MyNIProfile => UserAccountResources.LocalizedStrings.MyNIProfile;

        public string Logout => UserAccountResources.LocalizedStrings.Logout;
    }
}

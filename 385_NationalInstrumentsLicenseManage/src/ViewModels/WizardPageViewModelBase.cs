// The base of the wizard's page view models, which the pages derive from and no part holds: only the members the
// pages and the wizard window call.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    /// <summary>Whether the activation service can be reached.</summary>
    internal enum NetworkState
    {
        /// <summary>
        /// Each page starts in Checking, and CheckInternetConnectivityAsync returns to it while a
        /// check is under way.
        /// </summary>
        Checking,
        Connected,
        Disconnected,
    }

    /// <summary>
    /// A page subscribes to the account service's log-in event when it is built and removes the
    /// handler only in Dispose(true). WizardViewModel.Show disposes the page it replaces for this
    /// reason.
    /// </summary>
    internal abstract class WizardPageViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private NetworkState networkState = NetworkState.Checking;
        private bool isExecutingTask;

        /// <summary>
        /// userAccountService may be null, as ActivationPageViewModelBase passes. Then no handler
        /// is added, UserLoggedIn is false and CurrentUserInfo is null.
        /// </summary>
        protected WizardPageViewModelBase(IWizardModel model, IUserAccountService userAccountService, bool initializeContent)
        {
            Model = model;
            UserAccountService = userAccountService;
            if (UserAccountService != null)
            {
                UserAccountService.UserAccountLoggedIn += LoggedInEventHandler;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Leaves the wizard; the window runs it when it is closed by any means.</summary>
        public static ICommand CancelCommand { get; } = new RelayCommand(p => Common.Navigator.NavigateTo(NavigationTarget.ExitWizard, p));

        public IWizardModel Model { get; }

        public bool UserLoggedIn => UserAccountService?.UserLoggedIn ?? false;

        public NetworkState NetworkState
        {
            get => networkState;
            // The setter raises its event even when the value is unchanged. It also raises the
            // log-in properties, so any property an override of NotifyUserLogInPropertiesChanged
            // adds is refreshed when connectivity changes.
            set
            {
                networkState = value;
                OnPropertyChanged(nameof(NetworkState));
                NotifyUserLogInPropertiesChanged();
            }
        }

        public bool IsExecutingTask
        {
            get => isExecutingTask;
            set
            {
                isExecutingTask = value;
                OnPropertyChanged(nameof(IsExecutingTask));
            }
        }

        protected IUserAccountService UserAccountService { get; }

        protected UserInfo CurrentUserInfo => UserAccountService?.CurrentUserInfo;

        /// <summary>
        /// Read on each use, so it is null when no wizard is current. The static CancelCommand
        /// instead goes through Navigator.NavigateTo, which does nothing in that case.
        /// </summary>
        protected INavigator Navigator => Common.Navigator.Current;

        /// <summary>
        /// Each page builds its own helper, whereas WizardViewModel accepts one from its caller and
        /// builds one only when given null.
        /// </summary>
        protected IWizardActivationHelper WizardActivationHelper { get; } = new WizardActivationHelper();

        public void Dispose()
        {
            // Dispose(true) runs the overrides first.
            // PermissionRequestServerInfoPageViewModelBase, for example, releases its request
            // model before this base removes the log-in handler.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Finds out whether the activation service can be reached; Checking until it is known.</summary>
        protected async Task CheckInternetConnectivityAsync()
        {
            // Setting Checking first lets the view show a pending check even when an earlier
            // result was Connected or Disconnected.
            NetworkState = NetworkState.Checking;
            // Task.Run keeps the engine's connectivity call off the calling thread.
            // ConfigureAwait(true) resumes on the captured context, so the NetworkState setter
            // raises its events there.
            bool connected = await Task.Run(() => LicensingEngine.IsConnectedToInternet()).ConfigureAwait(true);
            NetworkState = connected ? NetworkState.Connected : NetworkState.Disconnected;
        }

        /// <summary>
        /// Several names can be raised in one call, each as its own event. With no subscriber
        /// nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The base refreshes only UserLoggedIn. Overrides add the properties that depend on log-in
        /// or on NetworkState, since both the setter and the log-in handler call this.
        /// </summary>
        protected virtual void NotifyUserLogInPropertiesChanged()
        {
            OnPropertyChanged(nameof(UserLoggedIn));
        }

        /// <summary>
        /// The base does nothing here, so a page that doesn't override it refreshes no command
        /// properties.
        /// </summary>
        protected virtual void NotifyCommandPropertiesChanged()
        {
        }

        protected virtual void LoggedInEventHandler(object sender, EventArgs e)
        {
            NotifyUserLogInPropertiesChanged();
        }

        protected virtual void Dispose(bool disposing)
        {
            // This mirrors the constructor: the handler is removed only if one was added, and only
            // on an explicit Dispose.
            if (disposing && UserAccountService != null)
            {
                UserAccountService.UserAccountLoggedIn -= LoggedInEventHandler;
            }
        }
    }

    /// <summary>A way of activating that the core activation page offers, under the text of its selection.</summary>
    internal abstract class ActivationPageViewModelBase : WizardPageViewModelBase
    {
        /// <summary>
        /// A null account service means these pages never react to log-in and their CurrentUserInfo
        /// is null.
        /// </summary>
        protected ActivationPageViewModelBase(IWizardModel model)
            : base(model, null, true)
        {
        }

        public abstract string SelectionText { get; }
    }

    /// <summary>The message banner of a page: an error and, where there is one, the link to learn more.</summary>
    internal class ErrorBannerViewModel : INotifyPropertyChanged
    {
        private bool isVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Message { get; private set; }

        public bool IncludesLearnMoreLink { get; private set; }

        public string LearnMoreUrl { get; private set; }

        public bool IsVisible
        {
            get => isVisible;
            // Views can also set the property directly, so setting it to false is how the banner
            // is hidden again. Show does not clear it.
            set
            {
                isVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        /// <summary>
        /// The text, link flag and URL are raised before IsVisible becomes true, so the banner
        /// already holds the new message when it appears. The permission pages call it with false
        /// and a null URL.
        /// </summary>
        public void Show(string message, bool includesLearnMoreLink, string learnMoreUrl)
        {
            Message = message;
            IncludesLearnMoreLink = includesLearnMoreLink;
            LearnMoreUrl = learnMoreUrl;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Message)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IncludesLearnMoreLink)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LearnMoreUrl)));
            IsVisible = true;
        }
    }
}

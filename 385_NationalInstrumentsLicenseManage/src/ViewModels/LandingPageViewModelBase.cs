namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
  using System;
  using System.Threading.Tasks;
  using System.Windows.Input;
  using NationalInstruments.LicenseManagement.EngineInterface;
  using NationalInstruments.LicenseManagement.UI;
  using NationalInstruments.LicenseManagement.UI.Common;
  using NationalInstruments.LicenseManagement.UI.LocalizedResources;
  using NationalInstruments.LicenseManagement.UI.Models;

  /// <summary>
  /// This class provides implementation <see cref="LandingPageViewModelBase"/> that is
  /// common across desktop and system licensing avenues.
  /// </summary>
  internal abstract class LandingPageViewModelBase : WizardPageViewModelBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LandingPageViewModelBase"/> class.
    /// </summary>
    /// <param name="model">The wizard model.</param>
    /// <param name="userAccountService">The user account service.</param>
    protected LandingPageViewModelBase(IWizardModel model, IUserAccountService userAccountService)
        : base(model, userAccountService, initializeContent: true)
    {
      // The connectivity check starts here and is not awaited; until it completes, NetworkState
      // reads Checking and ActivateCommand cannot execute.
      this.CheckInternetConnectionTask = this.CheckInternetConnectivityAsync();
    }

    /// <summary>
    /// Gets a value indicating whether the user can log in.
    /// </summary>
    public bool CanUserLogIn => this.NetworkState == NetworkState.Connected && !this.UserLoggedIn;

    /// <summary>
    /// Gets a value indicating whether the extend demo button can be shown.
    /// </summary>
    public virtual bool CanShowExtendDemoButton => false;

    /// <summary>
    /// Gets a value indicating whether to show network checking progress bar.
    /// </summary>
    public bool IsCheckingForNetwork => this.NetworkState == NetworkState.Checking;

    /// <summary>
    /// Gets the command to activate.
    /// </summary>
    public ICommand ActivateCommand =>
        new RelayCommand(
          p =>
          {
            // On click of Activate button, log in. On cancel of log-in, don't go to next page.
            if (this.NetworkState == NetworkState.Connected)
            {
              // user can cancel the logging, we shouldn't proceed in that case.
              if (!this.UserLoggedIn && !this.UserAccountService.LogIn())
              {
                // LogIn returning false means the user cancelled; staying on this page lets them
                // retry or go offline.
                return;
              }

              // Raised after login so the caption, CanUserLogIn and the command re-evaluate before
              // navigation, since UserLoggedIn has changed.
              this.NotifyUserLogInPropertiesChanged();
            }

            // Reached when disconnected or logged in; a disconnected state never prompts for login
            // and goes straight to activation.
            this.NavigateToCoreActivationPage();
          },
          p =>
          {
            // until network state is not computed, we won't allow
            // users to do anything.
            return !this.IsCheckingForNetwork;
          });

    /// <summary>
    /// Gets the command to continue offline.
    /// </summary>
    public ICommand ContinueOfflineCommand =>
        new RelayCommand(
          p =>
          {
            // Forcing Disconnected makes the next page treat the flow as offline even when a
            // connection was detected.
            this.NetworkState = NetworkState.Disconnected;
            this.NavigateToCoreActivationPage();
          },
          p => true);

    /// <summary>
    /// Gets a value indicating the activate button text.
    /// </summary>
    public string ActivateButtonText =>
        this.NetworkState != NetworkState.Connected
        ? LocalizedResources.Global_ActivateOfflineButton
        : !this.UserLoggedIn ? LocalizedResources.Global_ActivateButtonLoggedOut
        : LocalizedResources.Global_ActivateButtonLoggedIn;

    /// <summary>
    /// Gets the learn more text.
    /// </summary>
    public virtual string LearnMoreText => LocalizedResources.Global_LearnMoreString;

    /// <summary>
    /// Gets the learn more url.
    /// </summary>
    public virtual string LearnMoreUrl => LocalizedResources.EntitlementActivationPage_LearnMoreUrl;

    /// <summary>
    /// Gets the internet connection task.
    /// </summary>
    protected Task CheckInternetConnectionTask { get; }

    /// <inheritdoc/>
    protected override void NotifyUserLogInPropertiesChanged()
    {
      // The base notifications come first, then the properties derived here from NetworkState and
      // UserLoggedIn.
      base.NotifyUserLogInPropertiesChanged();
      // ActivateCommand is included so bindings fetch a new RelayCommand, whose can-execute reads
      // IsCheckingForNetwork; otherwise the button may stay disabled after the network check ends.
      this.OnPropertyChanged(nameof(this.CanUserLogIn),
                             nameof(this.ActivateCommand),
                             nameof(this.CanShowExtendDemoButton),
                             nameof(this.ActivateButtonText),
                             nameof(this.IsCheckingForNetwork));
    }

    /// <inheritdoc/>
    protected override void LoggedInEventHandler(object sender, EventArgs e)
    {
      // Only forwards to the base; kept as an override point for derived pages.
      base.LoggedInEventHandler(sender, e);
    }

    /// <summary>
    /// Navigates to the <see cref="NavigationTarget.CoreActivationPage"/>
    /// </summary>
    protected virtual void NavigateToCoreActivationPage()
    {
      // Both the online and offline paths end here; derived pages override this to change the
      // target.
      this.Navigator.NavigateTo(NavigationTarget.CoreActivationPage);
    }
  }
}

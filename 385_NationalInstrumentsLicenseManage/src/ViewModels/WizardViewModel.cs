// The wizard window's view model, which WizardInterface creates and no part holds: it shows one page at a time,
// takes the pages' navigation requests, and closes the window with the action the model holds.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels;

namespace NationalInstruments.LicenseManagement.UI.ViewModels
{
    internal sealed class WizardViewModel : INavigator, INotifyPropertyChanged, IDisposable
    {
        private readonly IWizardModel model;
        private readonly IUserAccountService userAccountService;
        private readonly IWizardActivationHelper wizardActivationHelper;
        private readonly ErrorBannerViewModel errorBanner;
        private bool closed;

        public WizardViewModel(IWizardModel model, IUserAccountService userAccountService, IWizardActivationHelper wizardActivationHelper, ErrorBannerViewModel errorBanner, IHyperLinkLauncher hyperLinkLauncher)
        {
            this.model = model;
            this.userAccountService = userAccountService;
            this.wizardActivationHelper = wizardActivationHelper ?? new WizardActivationHelper();
            this.errorBanner = errorBanner ?? new ErrorBannerViewModel();
            HyperLinkLauncher = hyperLinkLauncher ?? new HyperLinkLauncher();
            Common.Navigator.Current = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Closes the wizard window.</summary>
        public Action CloseWizardAction { get; set; }

        public IHyperLinkLauncher HyperLinkLauncher { get; }

        public NavigationTarget CurrentTarget { get; private set; }

        /// <summary>The view model of the page shown, or the model a page shows when the page has none of its own.</summary>
        public object CurrentPage { get; private set; }

        /// <summary>
        /// The first page: entitlements about to run out are updated first (that page then goes on by the licences'
        /// notifications); else the core licence's notification, or the add-ons', decides.
        /// </summary>
        public void StartWizardNavigation()
        {
            if (model.CheckForEntitlementUpdates)
            {
                Show(NavigationTarget.UpdateEntitlementPage, new UpdateEntitlementPageViewModel(model, userAccountService));
                return;
            }

            NavigationHelper.NavigateBasedOnNotificationStates(model.CoreNotificationState, model.AddonNotificationState);
        }

        public void NavigateTo(NavigationTarget target, object parameter = null)
        {
            switch (target)
            {
                case NavigationTarget.ExitWizard:
                    if (model.WizardAction == WizardAction.NoAction)
                    {
                        model.WizardAction = WizardAction.Cancel;
                    }

                    Close();
                    break;
                case NavigationTarget.LaunchProduct:
                    model.WizardAction = WizardAction.Continue;
                    Close();
                    break;
                case NavigationTarget.DemoExpiringNotificationPage:
                    Show(target, new CoreDemoExpiringNotificationPage(model, userAccountService));
                    break;
                case NavigationTarget.LicenseExpiringNotificationPage:
                    Show(target, new CoreLicenseExpiringNotificationPage(model, userAccountService));
                    break;
                case NavigationTarget.CoreActivationPage:
                    // The only way of activating whose page the tree holds is the volume licence server's.
                    Show(target, new VolumeLicenseServerConfigurationPageViewModel(model, errorBanner, wizardActivationHelper));
                    break;
                case NavigationTarget.PermissionRequestGroupsPage:
                    Show(target, new PermissionRequestGroupsPageViewModel(model, userAccountService, (IPermissionRequestModel)parameter));
                    break;
                case NavigationTarget.PermissionRequestCustomFieldsPage:
                    Show(target, new CustomFieldsForPermissionRequestWizardSharedProperties(model, userAccountService, (IPermissionRequestModel)parameter));
                    break;
                default:
                    Show(target, parameter ?? model);
                    break;
            }
        }

        public Task NavigateToAsync(NavigationTarget target, object parameter)
        {
            NavigateTo(target, parameter);
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            (CurrentPage as IDisposable)?.Dispose();
            CurrentPage = null;
            if (Common.Navigator.Current == this)
            {
                Common.Navigator.Current = null;
            }
        }

        private void Show(NavigationTarget target, object page)
        {
            var previousPage = CurrentPage as IDisposable;
            CurrentTarget = target;
            CurrentPage = page;
            if (!ReferenceEquals(previousPage, page))
            {
                previousPage?.Dispose();
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentTarget)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentPage)));
        }

        /// <summary>Closes the window once, whichever of the pages, the window's close button or the window itself asks first.</summary>
        private void Close()
        {
            if (!closed)
            {
                closed = true;
                CloseWizardAction?.Invoke();
            }
        }
    }
}

/*
 * Tests the licensing wizard's model and view model without a window, where no licence is
 * installed and activation fails. WizardCollection stops these tests from running in parallel,
 * since they go through static members such as the shared cancel command and the navigation
 * helper, which reach the wizard view model without being handed it. Each test builds a
 * WizardModel for the Core request through CreateModel, adds a WizardViewModel on top where
 * needed, and disposes both through using blocks. The tests check which page navigation lands on,
 * which WizardAction the model ends with, and what failed activations and server connections leave
 * behind.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Models;
using NationalInstruments.LicenseManagement.UI.ViewModels;
using NationalInstruments.LicenseManagement.UI.ViewModels.NotificationPageViewModels;
using Xunit;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;

namespace NationalInstruments.LicenseManagement.UI.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time and not alongside any other collection.
    /// </summary>
    [CollectionDefinition("Wizard", DisableParallelization = true)]
    public class WizardCollection
    {
    }

    /// <summary>
    /// The licensing wizard below its window: the model as the user interaction handler builds it, and the view model
    /// that the window shows and closes with. No licence is installed and every activation is refused.
    /// </summary>
    [Collection("Wizard")]
    public class WizardTests
    {
        /// <summary>
        /// A core-component request for Core 1.0.0, shared by every model the tests build.
        /// </summary>
        private static readonly CheckoutRequest CoreRequest = new CheckoutRequest("Core", new Version(1, 0, 0), RequestType.CoreComponent);

        /// <summary>
        /// Initializes the engine once, before the first test of the class.
        /// </summary>
        static WizardTests()
        {
            LicensingEngine.Initialize(CultureInfo.InvariantCulture, false);
        }

        /// <summary>
        /// Builds a fresh model with its own WizardClient on each call; only the wizard mode
        /// varies, and no demo is started.
        /// </summary>
        private static WizardModel CreateModel(WizardMode wizardMode)
        {
            var client = new WizardClient(CultureInfo.InvariantCulture);
            return new WizardModel(new[] { CoreRequest }, new CustomWizardInfo(wizardMode, "Core", new Version(1, 0, 0), DemoStartMode.DoNotBeginDemo), client, SourceOfActivation.Application);
        }

        [Fact]
        public void Wizard_WithNothingToNotify_LaunchesTheProductAndClosesOnce()
        {
            using (WizardModel model = CreateModel(WizardMode.ActivateRequest))
            using (var wizard = new WizardViewModel(model, UserAccountServiceProvider.CreateUserAccountService(), null, null, null))
            {
                int closed = 0;
                // Counting calls checks that starting navigation and then running the cancel
                // command close the wizard only once.
                wizard.CloseWizardAction = () => closed++;

                // With no notification to show, navigation chooses Continue by itself and closes
                // the wizard.
                wizard.StartWizardNavigation();
                // The window closing runs the cancel command; the action already chosen stays.
                WizardPageViewModelBase.CancelCommand.Execute(null);

                Assert.Equal(1, closed);
                Assert.Equal(WizardAction.Continue, model.WizardResponse.WizardAction);
            }
        }

        [Fact]
        public void ClosingTheWindow_BeforeAnyChoice_Cancels()
        {
            using (WizardModel model = CreateModel(WizardMode.ActivateRequest))
            using (var wizard = new WizardViewModel(model, UserAccountServiceProvider.CreateUserAccountService(), null, null, null))
            {
                int closed = 0;
                wizard.CloseWizardAction = () => closed++;

                // Navigation never started, so no action was chosen; the cancel command sets
                // Cancel and closes.
                WizardPageViewModelBase.CancelCommand.Execute(null);

                Assert.Equal(1, closed);
                Assert.Equal(WizardAction.Cancel, model.WizardResponse.WizardAction);
            }
        }

        [Fact]
        public void Notifications_TheCoreLicencesComeFirst_ThenTheAddOns()
        {
            using (WizardModel model = CreateModel(WizardMode.ActivateRequest))
            using (var wizard = new WizardViewModel(model, UserAccountServiceProvider.CreateUserAccountService(), null, null, null))
            {
                // The first argument is the core state and the second the add-on state; the core
                // notification takes priority, so the add-on's expired licence gets no page.
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.TrialExpiring, NotificationState.LicenseExpired);
                Assert.Equal(NavigationTarget.DemoExpiringNotificationPage, wizard.CurrentTarget);
                Assert.IsType<CoreDemoExpiringNotificationPage>(wizard.CurrentPage);

                // A core LicenseExpiring state opens the core licence-expiring page rather than
                // the demo one.
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.LicenseExpiring, NotificationState.NoNotification);
                Assert.IsType<CoreLicenseExpiringNotificationPage>(wizard.CurrentPage);

                // An expired core trial goes back to the welcome page.
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.TrialExpired, NotificationState.HardwareChanged);
                Assert.Equal(NavigationTarget.WelcomePage, wizard.CurrentTarget);

                // With no core notification, the add-on state decides: an expiring add-on trial
                // opens the add-on licence-expiring page, and a backup network server opens its
                // own page.
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.NoNotification, NotificationState.TrialExpiring);
                Assert.Equal(NavigationTarget.AddonLicenseExpiringNotificationPage, wizard.CurrentTarget);
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.NoNotification, NotificationState.BackupNetworkServer);
                Assert.Equal(NavigationTarget.AddonNetworkBackupNotificationPage, wizard.CurrentTarget);

                // A state with no page of its own leaves the page shown.
                NavigationHelper.NavigateBasedOnNotificationStates(NotificationState.ActivationNeeded, NotificationState.NoNotification);
                Assert.Equal(NavigationTarget.AddonNetworkBackupNotificationPage, wizard.CurrentTarget);
                // Navigation alone leaves the model's action at NoAction.
                Assert.Equal(WizardAction.NoAction, model.WizardAction);
            }
        }

        [Fact]
        public async Task Activation_ThatFails_LeavesTheWizardWhereItWas()
        {
            using (WizardModel model = CreateModel(WizardMode.ActivateRequest))
            using (var cancellation = new CancellationTokenSource())
            {
                var helper = new WizardActivationHelper();
                // Set beforehand so the test can see that the failed activation leaves it as it
                // was.
                model.LastActivationType = ActivationType.NetworkCheckout;

                // The activation service can't be reached: the request fails, and no status or action is taken from it.
                await Assert.ThrowsAnyAsync<System.Exception>(() => helper.ActivateUsingSerialNumbersAsync(model, new UserInfo(null, "First", "Last", "Org", null), cancellation));

                // The failure surfaces only as an exception from the helper; none of the model's
                // activation state is written.
                Assert.Equal(ActivationType.NetworkCheckout, model.LastActivationType);
                Assert.Equal(WizardAction.NoAction, model.WizardAction);
                Assert.Null(model.LastSuccessfulActivationResult);
                // No licence can have its evaluation extended, so the service is not asked.
                Assert.Null(await helper.ExtendDemoAsync(model, null));
            }
        }

        [Fact]
        public async Task ConnectingToAVolumeLicenseServer_ReportsBadNamesAndServersThatDoNotAnswer()
        {
            using (WizardModel model = CreateModel(WizardMode.ActivateRequest))
            {
                // The banner is passed in so the test can see the error the page shows.
                var banner = new ErrorBannerViewModel();
                var page = new VolumeLicenseServerConfigurationPageViewModel(model, banner, new WizardActivationHelper()) { ServerName = " no server " };

                // A name with an inner space is rejected before any connection is tried: the name
                // is flagged, the banner shows and UnableToConnect stays false; IsExecutingTask is
                // false again once the await finishes.
                await page.ConnectAsync();
                Assert.True(page.HasInvalidServerName);
                Assert.False(page.UnableToConnect);
                Assert.True(banner.IsVisible);
                Assert.False(page.IsExecutingTask);

                // Setting a new name clears the invalid-name flag at once, before any connection.
                page.ServerName = "licenses.example";
                Assert.False(page.HasInvalidServerName);
                await page.ConnectAsync();
                Assert.False(page.HasInvalidServerName);
                // A valid name that doesn't answer sets UnableToConnect, and the name is not added
                // to the engine's server list.
                Assert.True(page.UnableToConnect);
                Assert.Empty(LicensingEngine.Servers);
            }
        }
    }
}

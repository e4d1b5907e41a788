// The wizard's page navigation, which the pages, the window and NavigationHelper call and no part holds: the
// targets they name, and a static entry that hands each request to the wizard now shown (WizardViewModel).
using System.Threading.Tasks;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal enum NavigationTarget
    {
        WelcomePage,
        CoreActivationPage,
        ResultsPage,
        ContactAdminPage,
        PermissionRequestGroupsPage,
        PermissionRequestCustomFieldsPage,
        PermissionRequestSubmittedPage,
        UpdateEntitlementPage,
        DemoExpiringNotificationPage,
        LicenseExpiringNotificationPage,
        LicenseExpiredNotificationPage,
        HardwareChangedNotificationPage,
        NetworkBackupNotificationPage,
        AddonLicenseExpiringNotificationPage,
        AddonLicenseExpiredNotificationPage,
        AddonHardwareChangedNotificationPage,
        AddonNetworkBackupNotificationPage,
        LaunchProduct,
        ExitWizard,
    }

    internal interface INavigator
    {
        void NavigateTo(NavigationTarget target, object parameter = null);

        Task NavigateToAsync(NavigationTarget target, object parameter);
    }

    internal static class Navigator
    {
        /// <summary>The wizard whose pages are shown; null when no wizard is open.</summary>
        public static INavigator Current { get; set; }

        public static void NavigateTo(NavigationTarget target, object parameter = null)
        {
            Current?.NavigateTo(target, parameter);
        }

        public static Task NavigateToAsync(NavigationTarget target, object parameter)
        {
            return Current?.NavigateToAsync(target, parameter) ?? Task.CompletedTask;
        }
    }
}

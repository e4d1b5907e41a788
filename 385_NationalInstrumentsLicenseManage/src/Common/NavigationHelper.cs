/*
 * Sends the wizard to one page chosen from a core notification state and an add-on notification
 * state. The core state wins: any core state other than NoNotification picks a core page and the
 * add-on state is ignored. Otherwise the add-on state decides, and an add-on NoNotification
 * launches the product. Each switch makes at most one Navigator.NavigateTo call, and a state with
 * no matching case causes no navigation.
 */
using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal static class NavigationHelper
    {
        public static void NavigateBasedOnNotificationStates(NotificationState coreNotificationState, NotificationState addonNotificationState)
        {
            // The early return stops the add-on state from replacing a pending core notification
            // with its own page.
            if(coreNotificationState != NotificationState.NoNotification)
            {
                NavigateBasedOnCoreNotificationState(coreNotificationState);
                return;
            }

            NavigateBasedOnAddonNotificationState(addonNotificationState);
        }

        public static void NavigateBasedOnAddonNotificationState(NotificationState notificationState)
        {
            switch (notificationState)
            {
                // An expiring trial and an expiring license share one add-on page, just as the two
                // expired states below share another.
                case NotificationState.LicenseExpiring:
                case NotificationState.TrialExpiring:
                    Navigator.NavigateTo(NavigationTarget.AddonLicenseExpiringNotificationPage);
                    break;
                case NotificationState.TrialExpired:
                case NotificationState.LicenseExpired:
                    Navigator.NavigateTo(NavigationTarget.AddonLicenseExpiredNotificationPage);
                    break;
                case NotificationState.HardwareChanged:
                    Navigator.NavigateTo(NavigationTarget.AddonHardwareChangedNotificationPage);
                    break;
                case NotificationState.BackupNetworkServer:
                    Navigator.NavigateTo(NavigationTarget.AddonNetworkBackupNotificationPage);
                    break;
                // When reached through NavigateBasedOnNotificationStates, this means neither core
                // nor add-on needs attention, so the product launches straight away.
                case NotificationState.NoNotification:
                    Navigator.NavigateTo(NavigationTarget.LaunchProduct);
                    break;
            }
        }

        private static void NavigateBasedOnCoreNotificationState(NotificationState notificationState)
        {
            // There is no NoNotification case because the only caller filters that state out
            // first.
            switch (notificationState)
            {
                // An expired core trial opens the welcome page, not an expired-notification page,
                // unlike the add-on mapping where trial and license expiry share a page.
                case NotificationState.TrialExpired:
                    Navigator.NavigateTo(NavigationTarget.WelcomePage);
                    break;
                case NotificationState.TrialExpiring:
                    Navigator.NavigateTo(NavigationTarget.DemoExpiringNotificationPage);
                    break;
                case NotificationState.LicenseExpiring:
                    Navigator.NavigateTo(NavigationTarget.LicenseExpiringNotificationPage);
                    break;
                case NotificationState.BackupNetworkServer:
                    Navigator.NavigateTo(NavigationTarget.NetworkBackupNotificationPage);
                    break;
                case NotificationState.HardwareChanged:
                    Navigator.NavigateTo(NavigationTarget.HardwareChangedNotificationPage);
                    break;
                case NotificationState.LicenseExpired:
                    Navigator.NavigateTo(NavigationTarget.LicenseExpiredNotificationPage);
                    break;
            }
        }
    }
}

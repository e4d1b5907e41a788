using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Contains a dictionary which maps each notification state to its notification properties and defines the notification property colors.
    /// </summary>
    internal static class ValueConverterDependentProperties
    {
        /// <summary>
        /// The color used for the red state on the notifications.
        /// </summary>
        private static SolidColorBrush notificationRed = new SolidColorBrush(Color.FromArgb(100, 255, 217, 218));

        /// <summary>
        /// The color used for the yellow state on the notifications.
        /// </summary>
        private static SolidColorBrush notificationYellow = new SolidColorBrush(Color.FromArgb(100, 255, 255, 211));

        /// <summary>
        /// The color used for the green state on the notifications.
        /// </summary>
        private static SolidColorBrush notificationGreen = new SolidColorBrush(Color.FromArgb(100, 230, 255, 240));

        /// <summary>
        /// The icon used for a successful state on the notifications.
        /// </summary>
        private static string notificationSuccess = "../Images/Pass.png";

        /// <summary>
        /// The icon used for a warning state on the notifications.
        /// </summary>
        private static string notificationWarning = "../Images/Warning.png";

        /// <summary>
        /// The icon used for a failed state on the notifications.
        /// </summary>
        private static string notificationError = "../Images/Error.png";

        /// <summary>
        /// Dictionary to read string information from a view enum.
        /// </summary>
        public static Dictionary<cDAQSyncDisplayState, DisplayStateDependentProperties> DisplayStatePropertiesDictionary = new Dictionary<cDAQSyncDisplayState, DisplayStateDependentProperties>()
        {
            { cDAQSyncDisplayState.cDAQSyncNotSupportedByChassis, new DisplayStateDependentProperties(0, 0, Resources.StringLibrary.cDAQSyncNotSupportedByChassis, string.Empty) },
            { cDAQSyncDisplayState.Diagram, new DisplayStateDependentProperties(0, 1, string.Empty, string.Empty) },
            { cDAQSyncDisplayState.Discover, new DisplayStateDependentProperties(1, 0, string.Empty, Resources.StringLibrary.DiscoveringConnections) },
            { cDAQSyncDisplayState.Main, new DisplayStateDependentProperties(2, 0, string.Empty, string.Empty) },
            { cDAQSyncDisplayState.nocDAQSyncInChassis, new DisplayStateDependentProperties(0, 0, Resources.StringLibrary.NocDAQSyncDevicesFoundInChassis, string.Empty) },
            { cDAQSyncDisplayState.nocDAQSyncInSystem, new DisplayStateDependentProperties(0, 0, Resources.StringLibrary.NocDAQSyncDevicesFoundInSystem, string.Empty) },
            { cDAQSyncDisplayState.Verify, new DisplayStateDependentProperties(1, 0, string.Empty, Resources.StringLibrary.VerifyingConnections) },
        };

        /// <summary>
        /// Dictionary to read notification information from a notification enum.
        /// </summary>
        public static Dictionary<cDAQSyncNotificationState, NotificationStateDependentProperties> NotificationStatePropertiesDictionary = new Dictionary<cDAQSyncNotificationState, NotificationStateDependentProperties>()
        {
            { cDAQSyncNotificationState.GreenDiscoverySuccessful, new NotificationStateDependentProperties(true, notificationGreen, Resources.StringLibrary.NotificationDiscoverySuccessful, Resources.StringLibrary.NotificationLinkUndoDiscover, notificationSuccess) },
            { cDAQSyncNotificationState.GreenVerificationSuccessful, new NotificationStateDependentProperties(true, notificationGreen, Resources.StringLibrary.NotificationVerificationSucessful, string.Empty, notificationSuccess) },
            { cDAQSyncNotificationState.Hidden, new NotificationStateDependentProperties(false, notificationGreen, string.Empty, string.Empty, notificationSuccess) },
            { cDAQSyncNotificationState.RedErrorDiscoveringConnections, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationcDAQSyncDiscoveryError, Resources.StringLibrary.NotificationLinkShowDetails, notificationError) },
            { cDAQSyncNotificationState.RedErrorVerifyingConnections, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationVerificationError, Resources.StringLibrary.NotificationLinkShowDetails, notificationError) },
            { cDAQSyncNotificationState.RedErrorAddingConnection, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationErrorAddingConnection, Resources.StringLibrary.NotificationLinkShowDetails, notificationError) },
            { cDAQSyncNotificationState.RedErrorDeletingConnection, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationErrorDeletingConnection, Resources.StringLibrary.NotificationLinkShowDetails, notificationError) },
            { cDAQSyncNotificationState.RedErrorUndoingConnections, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationErrorUndoingDiscover, Resources.StringLibrary.NotificationLinkShowDetails, notificationError) },
            { cDAQSyncNotificationState.YellowCDAQSyncUnconfigured, new NotificationStateDependentProperties(true, notificationYellow, Resources.StringLibrary.NotificationcDAQSyncNotConfigured, Resources.StringLibrary.NotificationLinkDiscoverConnections, notificationWarning) },
            { cDAQSyncNotificationState.YellowConnectionExists, new NotificationStateDependentProperties(true, notificationYellow, Resources.StringLibrary.NotificationConnectionExists, string.Empty, notificationWarning) },
            { cDAQSyncNotificationState.RedErrorCancelingDiscover, new NotificationStateDependentProperties(true, notificationRed, Resources.StringLibrary.NotificationErrorCancelingDiscover, Resources.StringLibrary.NotificationLinkUndoDiscover, notificationError) },
            { cDAQSyncNotificationState.YellowDiscoverySuccessfullButNoConnectionsDiscovered, new NotificationStateDependentProperties(true, notificationYellow, Resources.StringLibrary.NotificationDiscoverySuccessfulButNoConnectionsFound, Resources.StringLibrary.NotificationLinkDiscoveryTroubleshooting, notificationWarning) },
        };
    }
}

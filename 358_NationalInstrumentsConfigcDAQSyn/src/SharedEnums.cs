using System.Windows;
using System.Windows.Controls;


namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// The two options are present and disconnected:
    /// 1) present means that the device is connected and registered
    /// 2) disconnected means it is not present.
    /// </summary>
    public enum DevicePresence
    {
        Present,
        Disconnected
    }

    /// <summary>
    /// These are the custom states for the connection class.  Connected is what we expect.  Disconnected 
    /// includes conditions where the connection was never discovered or has expired.  
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Disconnected covers connections that were never discovered or that expired.
        /// </summary>
        Connected,
        Disconnected,
        /// <summary>
        /// Unknown is distinct from Disconnected and can be used when a status has not been
        /// established.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Simulated Devices are allowed to be in the model.
    /// </summary>
    public enum DeviceType
    {
        Real,
        Simulated
    }

    /// <summary>
    /// The direction of a port.
    /// </summary>
    internal enum PortDirection
    {
        Input,
        Output
    }

    /// <summary>
    /// Whether a point of a connection path lies on the port or off it.
    /// </summary>
    public enum PortPathPoint
    {
        OnPort,
        OffPort
    }

    /// <summary>
    /// The side of a port a connection enters or exits.
    /// </summary>
    public enum PortSide
    {
        Entrance,
        Exit
    }


    /// <summary>
    /// This enum describes the kinds of displays states for the different chassis configured 
    /// as well as the UI, so it also describes which of the two panels we need to show and where.
    /// </summary>
    public enum cDAQSyncDisplayState
    {
        /// <summary>
        /// Besides choosing which panel to show, the first three values record why sync cannot be
        /// offered for the system, chassis or chassis model.
        /// </summary>
        nocDAQSyncInSystem,
        nocDAQSyncInChassis,
        cDAQSyncNotSupportedByChassis,
        Verify,
        Discover,
        Main,
        Diagram
    }



    /// <summary>
    /// The states of the notification banner.  Hidden indicates that no banner is shown.
    /// </summary>
    public enum cDAQSyncNotificationState
    {
        /// <summary>
        /// The Green, Yellow and Red prefixes name banner severity; NotificationLink_Click maps
        /// some of these values to discover, undo or help actions.
        /// </summary>
        Hidden,
        GreenVerificationSuccessful,
        GreenDiscoverySuccessful,
        YellowCDAQSyncUnconfigured,
        YellowConnectionExists,
        YellowDiscoverySuccessfullButNoConnectionsDiscovered,
        RedErrorDiscoveringConnections,
        RedErrorVerifyingConnections,
        RedErrorAddingConnection,
        RedErrorDeletingConnection,
        RedErrorUndoingConnections,
        RedErrorCancelingDiscover
    }
}

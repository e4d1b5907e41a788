namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Specifies possible properties which apply to the runtime configuration of the LabVIEW RT stack on remote targets.
    /// </summary>
    /// <remarks>
    /// One or more consequences may occur when changing the values of some properties (e.g. restarting the target).
    /// </remarks>
    public enum TargetRuntimeConfigurationPropertyIdentifier
    {
        /// <summary>
        /// Specifies an invalid property.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Specifies the whether VI-Level TCP Access is enabled on the target.
        /// </summary>
        VIServerEnableTcp = 1,
        /// <summary>
        /// Specifies the VI-Level TCP Access access list on the target.
        /// </summary>
        VIServerTcpAccessList = 2,
        /// <summary>
        /// Specifies whether there access list should be VIPA (Paranoid) or VIGN.
        /// </summary>
        VIServerTcpAccessIsParanoid = 3,
        /// <summary>
        /// Specifies the VI-Level HTTP I/V Server's VI access list on the target.
        /// This is a string array specifying VIGN(Good Neighbor) style access or
        /// the RT HTTP server's extended VIAC( VI Access Control).
        /// </summary>
        VIServerVIAccessList = 4,
        /// <summary>
        /// Specifies the whether front panel access is enabled on the target.
        /// </summary>
        RemoteFrontPanelServerEnabled = 5,
        /// <summary>
        /// Specifies the front panel TCP Access access list on the target.
        /// </summary>
        RemoteFrontPanelTcpAccessList = 6,
        /// <summary>
        /// Specifies the VIs that are allowed to be remotely front paneled.
        /// This is a string array specifying VIGN(Good Neighbor) style access.
        /// </summary>
        RemoteFrontPanelVIAccessList = 7,
        /// <summary>
        /// Specifies the "Remote Target Protocol" server access list. This
        /// is visible as the "Remote Deploy and Debug Access List" in the Remote Target Management
        /// system.
        /// DEPRECATED: This property is no longer used, remote security is only restricted through all other properties.
        /// </summary>
        RtProtocolTcpAccessList = 8,
        /// <summary>
        /// Specifies the path where we will store .api files if
        /// the VI is not deployed to a webservice directory.
        /// </summary>
        BaseVirtualInstrumentPath = 9,
        /// <summary>
        /// Specifies whether remote file sharing (e.g. Server Message Block) is
        /// enabled.
        /// </summary>
        EnableFileSharing = 10,
        /// <summary>
        /// The path to the primary application that is designated as the startup
        /// application. This is shared between the "Run VI at Startup" and "Run
        /// Startup App at Boot" configuration properties, and is influenced by
        /// whether or not a primary application is designated.
        /// </summary>
        ApplicationPath = 11,
    }
}

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Only the first two members have explicit values, so VIServerTcpAccessList is 2 through
    /// ApplicationPath at 11. Inserting a member shifts every value after it.
    /// </summary>
    internal enum TargetRuntimeConfigurationPropertyIdentifier
    {
        Invalid = 0,

        // The properties are listed in the same order as the VIs that get/set them.
        // With some exceptions for deprecated things, or new things that shouldn't be returned.

        VIServerEnableTcp = 1,
        VIServerTcpAccessList,
        VIServerTcpAccessIsParanoid,
        VIServerVIAccessList,
        RemoteFrontPanelServerEnabled,
        RemoteFrontPanelTcpAccessList,
        RemoteFrontPanelVIAccessList,
        RtProtocolTcpAccessList,
        BaseVirtualInstrumentPath,

        // The remainder are additional properties that should not be exposed via LabVIEW
        // Or properties that RT is slow to evaluate.
        EnableFileSharing,
        ApplicationPath,
    }

    /// <summary>
    /// Values are implicit, from Void = 0 to Path = 5, so reordering changes them.
    /// </summary>
    internal enum TargetRuntimeConfigurationPropertyValueType
    {
        Void,
        Integer,
        Boolean,
        String,
        StringArray,
        Path,
    }
}

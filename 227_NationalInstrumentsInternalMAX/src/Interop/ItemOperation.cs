namespace NationalInstruments.Internal.MAX.Interop
{
    /// <summary>
    /// The item operations the host runs on an item and reports to its view: the host's item wrapper
    /// gives the current one, and the OperationStarted and OperationCompleted messages carry one as a
    /// four-byte integer. The host program is not in the tree, so the values are chosen: None is 0,
    /// the others follow in order.
    /// </summary>
    public enum ItemOperation
    {
        None,
        Save,
        Refresh,
        ApplyAliasEntry,
        Reset,
        SelfTest,
        SelfCal,
        FirmwareUpdate,
        FirmwareErase
    }
}

/*
 * Names seven internal item event reasons, with implicit values zero through six in declaration
 * order.
 */
namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    internal enum ItemEventReason
    {
        Added,
        Removed,
        Changed,
        ExpertsAdded,
        ChildrenUpdated,
        RefreshStarted,
        RefreshCompleted,
    }
}

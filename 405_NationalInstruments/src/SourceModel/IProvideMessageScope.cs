namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks an envoy service whose cache is a scope of its own (a user-defined refnum class's events and members): its
    /// exports change only with the transactions that touch that scope, so edits elsewhere do not invalidate its envoy.
    /// Envoys are asked for it through their query service; it has no members.
    /// </summary>
    public interface IProvideMessageScope
    {
    }
}

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    // WARNING: Make sure this enum stays in sync with the same enum in the NI Capabilities Provider.
    internal enum AutoCloseBehavior
    {
        /// <summary>
        /// The numeric values are shared with the NI Capabilities Provider, so none of them may be
        /// renumbered.
        /// </summary>
        None = 0,
        Never = 1,
        FromSameProcess = 2,
        FromAnyProcess = 3,
    }
}

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Defines the automatic close behavior of a runtime session
    /// </summary>
    internal enum AutoCloseBehavior
    {
        /// <summary>
        /// None is the default value of the enum, so an unset field reads as None rather than as
        /// one of the real behaviours.
        /// </summary>
        None,
        Never,
        FromSameProcess,
        FromAnyProcess
    }
}

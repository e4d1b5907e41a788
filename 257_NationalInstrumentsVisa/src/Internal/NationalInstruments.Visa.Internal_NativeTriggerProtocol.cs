namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// Defines the native trigger protocol values.
    /// </summary>
    internal enum NativeTriggerProtocol : short
    {
        /// <summary>
        /// For default protocol implementation.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Each value is passed to the native library as given, so changing any number changes the
        /// protocol that is asserted.
        /// </summary>
        On = 1,

        Off = 2,

        Sync = 5,

        PxiReserve = 6,

        PxiUnreserve = 7
    }
}

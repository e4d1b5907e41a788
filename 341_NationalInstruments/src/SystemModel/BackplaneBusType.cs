namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The bus of a backplane.
    /// </summary>
    public enum BackplaneBusType
    {
        /// <summary>
        /// No bus.
        /// </summary>
        None = 0,

        /// <summary>
        /// Data links.
        /// </summary>
        DataLinks = 1,

        /// <summary>
        /// System clocks.
        /// </summary>
        SystemClocks = 2,

        /// <summary>
        /// PXI triggers.
        /// </summary>
        PxiTriggers = 3,

        /// <summary>
        /// Star triggers.
        /// </summary>
        StarTriggers = 4,
    }
}

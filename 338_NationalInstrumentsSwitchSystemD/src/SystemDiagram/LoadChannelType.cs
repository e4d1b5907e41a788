namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Type of channel to be loaded.
    /// </summary>
    public enum LoadChannelType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Route Source Allowed Channels.
        /// </summary>
        Source = 0x1,

        /// <summary>
        /// Route Non Source Allowed Channels.
        /// </summary>
        Routing = 0x2,
    }
}

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the resistance configuration of a resistance device.
    /// </summary>
    internal enum ResistanceConfiguration
    {
        /// <summary>
        /// 2-Wire configuration.
        /// </summary>
        ResistanceConfiguration2Wire = 2,

        /// <summary>
        /// 3-Wire configuration.
        /// </summary>
        ResistanceConfiguration3Wire = 3,

        /// <summary>
        /// 4-Wire configuration.
        /// </summary>
        ResistanceConfiguration4Wire = 4
    }
}

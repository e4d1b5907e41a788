namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the unit of measure in which to download the custom scale and for NI-DAQmx to 
    /// return channel-specific scaling information.
    /// </summary>
    internal enum ResistanceUnits
    {
        /// <summary>
        /// Microohms
        /// </summary>
        MicroOhms = 10382,

        /// <summary>
        /// Milliohms
        /// </summary>
        MilliOhms = 10383,

        /// <summary>
        /// Ohms
        /// </summary>
        Ohms = 10384,

        /// <summary>
        /// Kiloohms
        /// </summary>
        KiloOhms = 10385,

        /// <summary>
        /// Megaohms
        /// </summary>
        MegaOhms = 10386,

        /// <summary>
        /// Gigaohms
        /// </summary>
        GigaOhms = 10387,

        /// <summary>
        /// Specifies the device uses a custom scale.
        /// </summary>
        FromCustomScale = 10065,

        /// <summary>
        /// Specifies the device uses information from a TEDS sensor.
        /// </summary>
        FromTEDS = 12516
    }
}

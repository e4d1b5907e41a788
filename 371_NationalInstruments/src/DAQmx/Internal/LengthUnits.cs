namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the unit of measure in which to download the custom scale and 
    /// for NI-DAQmx to return channel-specific scaling information.
    /// </summary>
    internal enum LengthUnits
    {
        /// <summary>
        /// Millimeters
        /// </summary>
        Millimeters = 10377,

        /// <summary>
        /// Centimeters
        /// </summary>
        Centimeters = 10378,

        /// <summary>
        /// Meters
        /// </summary>
        Meters = 10219,

        /// <summary>
        /// Inches
        /// </summary>
        Inches = 10379,

        /// <summary>
        /// Feet
        /// </summary>
        Feet = 10380,

        /// <summary>
        /// Specifies that the property represents number of ticks
        /// </summary>
        Ticks = 10304,

        /// <summary>
        /// Specifies that the property is defined by a custom scale
        /// </summary>
        FromCustomScale = 10065
    }
}

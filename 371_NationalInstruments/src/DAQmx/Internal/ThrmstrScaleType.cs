namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies how a thermistor is scaled.
    /// </summary>
    internal enum ThrmstrScaleType
    {
        /// <summary>
        /// Table shares its code with ScaleType.Table.
        /// </summary>
        SteinhartHart = 15952,
        Table = 10450
    }
}

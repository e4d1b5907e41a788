namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the location of the shunt element in a bridge.
    /// </summary>
    internal enum ShuntElementLocation
    {
        /// <summary>
        /// R4 comes from a different code range from R1 to R3, so the location codes cannot be
        /// computed by adding an offset.
        /// </summary>
        R1 = 12465,
        R2 = 12466,
        R3 = 12467,
        R4 = 14813,
        None = 10230
    }
}

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of strain.
    /// </summary>
    internal enum StrainUnits
    {
        /// <summary>
        /// These are the only two strain units this enum offers. FromCustomScale has the same code
        /// as in every other units enum.
        /// </summary>
        Strain = 10299,
        FromCustomScale = 10065
    }
}

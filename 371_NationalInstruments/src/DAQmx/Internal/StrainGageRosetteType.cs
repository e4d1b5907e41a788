namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of a strain gage rosette.
    /// </summary>
    internal enum StrainGageRosetteType
    {
        /// <summary>
        /// These codes are consecutive and come just before the rosette measurement codes, which
        /// start at 15971.
        /// </summary>
        Rectangular = 15968,
        Delta = 15969,
        Tee = 15970
    }
}

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of the RVDT sensitivity.
    /// </summary>
    internal enum RVDTSensitivityUnits
    {
        /// <summary>
        /// RVDT Sensitivity is expressed in millivolts per volt per degree.
        /// </summary>
        mVperVperDegree = 12507,

        /// <summary>
        /// RVDT Sensitivity is expressed in millivolts per volt per radian.
        /// </summary>
        mVperVperRadian = 12508
    }
}

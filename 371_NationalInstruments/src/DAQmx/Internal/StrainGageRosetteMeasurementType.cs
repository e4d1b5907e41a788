namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the measurement of a strain gage rosette.
    /// </summary>
    internal enum StrainGageRosetteMeasurementType
    {
        /// <summary>
        /// The codes run consecutively from 15971 to 15978. Angle members (PrincipalStrainAngle,
        /// MaxShearStrainAngle) report an angle, not a strain, so their values carry different
        /// units from the others.
        /// </summary>
        PrincipalStrain1 = 15971,
        PrincipalStrain2 = 15972,
        PrincipalStrainAngle = 15973,
        CartesianStrainX = 15974,
        CartesianStrainY = 15975,
        CartesianShearStrainXY = 15976,
        MaxShearStrain = 15977,
        MaxShearStrainAngle = 15978
    }
}

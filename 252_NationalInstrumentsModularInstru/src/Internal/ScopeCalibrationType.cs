namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    // based on ScopeSelfCalibrationOption with new values for external calibration
    internal enum ScopeCalibrationType
    {
        /// <summary>
        /// 1 is not used by ScopeSelfCalibrationOption, and Self keeps NormalSelfCalibration's 0.
        /// </summary>
        External = 1,
        Self = 0
    }
}

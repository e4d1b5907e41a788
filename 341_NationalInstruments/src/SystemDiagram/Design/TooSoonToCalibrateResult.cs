namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The user's choice when it is too soon to calibrate.
    /// </summary>
    internal enum TooSoonToCalibrateResult
    {
        /// <summary>Calibrate after the device has warmed up.</summary>
        CalibrateAfterWarmUp,
        /// <summary>Calibrate immediately.</summary>
        CalibrateImmediately,
        /// <summary>Cancel the calibration.</summary>
        CancelCalibration,
    }
}

using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// None is 0, so an unset operation requests nothing.
    /// </summary>
    public enum CalibrationRequestOperation
    {
        None = 0,
        Mean = 1,
        ACRMS = 2,
        LastValue = 3,
        OffsetNullCalibration = 4,
        ShuntCalibration = 5,
        // Named by the calibration state rule: a request that restores the exact calibration (number not in the tree:
        // the next free value).
        RestoreToExactCalibration = 6,
    }
}

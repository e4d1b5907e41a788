// Stand-in for the data-logging program's core (D21): the calibration state of a channel's scale, as the DAQmx
// provider (371) names it, written from its calls only.
namespace NationalInstruments.Lumberjack.Core.Services
{
    /// <summary>
    /// Whether a scale's calibration holds: not yet known, not calibrated, calibrated.
    /// </summary>
    public enum CalibrationState
    {
        Invalid,
        NotCalibrated,
        Calibrated,
    }

    /// <summary>
    /// A model whose values a calibration sets.
    /// </summary>
    public interface ICalibratable
    {
        CalibrationState CalibrationState { get; }
    }
}

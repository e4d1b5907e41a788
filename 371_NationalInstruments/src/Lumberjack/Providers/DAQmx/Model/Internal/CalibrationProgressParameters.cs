/*
 * Holds one settable count of calibrated channels, used as calibration progress.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class CalibrationProgressParameters
    {
        public int NumberOfChannelsCalibrated { get; set; }
    }
}

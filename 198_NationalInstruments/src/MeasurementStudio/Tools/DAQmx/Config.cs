/*
 * Holds the format string providers use to quote a selected name.
 */
namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
    static class Config
    {
        /// <summary>
        /// Formatting Dev1 with this yields "Dev1", quotes included.
        /// </summary>
        public const string ExpFormat = "\"{0}\"";
    }
}

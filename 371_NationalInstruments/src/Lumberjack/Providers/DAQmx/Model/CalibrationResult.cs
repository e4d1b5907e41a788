/*
 * Holds calibration requesters with their calibration values; null inputs read back as empty
 * sequences, so InvalidCalibrationResult is never valid.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class CalibrationResult : ICalibrationResult
    {
        private readonly IEnumerable<ICalibrationRequester> _channels;
        private readonly IEnumerable<double> _values;
        public static ICalibrationResult InvalidCalibrationResult { get; } = new CalibrationResult(null, null);

        public CalibrationResult(IEnumerable<ICalibrationRequester> channels, IEnumerable<double> values)
        {
            _channels = channels;
            _values = values;
        }

        public IEnumerable<ICalibrationRequester> Channels => _channels ?? Enumerable.Empty<ICalibrationRequester>();

        public IEnumerable<double> Values => _values ?? Enumerable.Empty<double>();

        /// <summary>
        /// Valid needs at least one value and exactly one value per channel; for example, three
        /// channels with two values is invalid.
        /// </summary>
        public bool Valid => Values.Any() && Values.Count() == Channels.Count();
    }
}

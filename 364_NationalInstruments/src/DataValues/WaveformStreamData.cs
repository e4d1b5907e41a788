using System;
using System.Linq;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Implementation of IWaveformStreamData.
    /// </summary>
    public class WaveformStreamData : IWaveformStreamData
    {
        private readonly Tuple<double[], double[]> _xyData;

        /// <summary>
        /// Constructor for WaveformStreamData.
        /// </summary>
        /// <param name="channelName">The channel name for the waveform.</param>
        /// <param name="data">The plottable data.</param>
        /// <param name="timestamp">The start time as a LabVIEW time stamp in seconds.</param>
        /// <param name="interval">The interval between each data point in seconds.</param>
        public WaveformStreamData(string channelName, double[] data, double timestamp, double interval)
        {
            // The sample count and all times are fixed here; the object does not change after
            // construction.
            Name = channelName;
            Samples = data.Length;
            Dt = interval;
            T0 = DateTimeExtensions.FromLabVIEWTime(timestamp);
            // The stop time is the time of the last sample, not one interval past it. For example,
            // 5 samples at 0.1 s give 0.4 s after the start time. With no samples the offset is
            // minus one interval.
            Tf = T0 + PrecisionTimeSpan.FromSeconds((Samples - 1) * interval);

            // The x values are absolute time stamps starting at the given time stamp and stepping
            // by the interval, with one per sample.
            var xData = SequenceBufferPool.CreateIntervalBuffer(Samples, Unit.None, timestamp, interval);
            // The y array is the caller's array and is not copied, so later changes to it show up
            // in the XY data.
            _xyData = new Tuple<double[], double[]>(xData.ToArray(), data);
        }

        /// <summary>
        /// The name of the channel.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The start time.
        /// </summary>
        public PrecisionDateTime T0 { get; }

        /// <summary>
        /// The estimated stop time.
        /// </summary>
        public PrecisionDateTime Tf { get; }

        /// <summary>
        /// Number of samples in the waveform.
        /// </summary>
        public int Samples { get; }

        /// <summary>
        /// The amount of time in seconds between each sample.
        /// </summary>
        public double Dt { get; }

        /// <inheritdoc />
        public Tuple<double[], double[]> ToXYData() => _xyData;
    }
}

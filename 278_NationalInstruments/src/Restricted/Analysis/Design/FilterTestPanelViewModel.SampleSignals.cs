using System;
using System.Linq;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Written new (no file of the tree holds them): the filter panel's five sample input signals, named by their
    /// sampling rates (1 kHz, 500 Hz, 4 kHz, 24 kHz, 96 kHz), the one property of the signal the panel reads besides
    /// its samples (its Nyquist frequency bounds every cutoff). Each is 1000 samples from time zero: a tone at a fiftieth
    /// of the sampling rate plus a tone of half its amplitude at a fifth, so each filter type keeps one and stops the other.
    /// </summary>
    public partial class FilterTestPanelViewModel
    {
        private const int SampleInputSignalLength = 1000;

        private static AnalogWaveform<double> GenerateSampleInputSignal(double samplingRate)
        {
            var samples = Enumerable.Range(0, SampleInputSignalLength)
                .Select(i => Math.Sin(2 * Math.PI * i / 50) + 0.5 * Math.Sin(2 * Math.PI * i / 5))
                .ToArray();
            var waveform = AnalogWaveform<double>.FromArray1D(samples);
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                PrecisionTimeSpan.FromSeconds(1 / samplingRate), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            return waveform;
        }

        private static AnalogWaveform<double> GenerateSampleInputSignalKHz() => GenerateSampleInputSignal(1000);

        private static AnalogWaveform<double> GenerateSampleInputSignal500Hz() => GenerateSampleInputSignal(500);

        private static AnalogWaveform<double> GenerateSampleInputSignal4KHz() => GenerateSampleInputSignal(4000);

        private static AnalogWaveform<double> GenerateSampleInputSignal24KHz() => GenerateSampleInputSignal(24000);

        private static AnalogWaveform<double> GenerateSampleInputSignal96KHz() => GenerateSampleInputSignal(96000);
    }
}

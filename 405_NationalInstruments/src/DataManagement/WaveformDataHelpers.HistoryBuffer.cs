using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement
{
    // Written new: the merge of a chart's history buffer that 288's graph panels call (BaseGraphPanelViewModel.GetPlotData).
    public static partial class WaveformDataHelpers
    {
        /// <summary>
        /// Merges each plot of a history buffer (a row of waveforms, one after the other) into one waveform of the
        /// samples that lie in the range. The merged waveform starts at the first such sample and keeps the plot's
        /// sample interval; a plot with no sample in the range gives an empty waveform.
        /// </summary>
        /// <param name="historyBuffer">The history buffer.</param>
        /// <param name="range">The range.</param>
        /// <returns>One waveform a plot.</returns>
        public static AnalogWaveform<double>[] MergeHistoryBuffer(HistoryBuffer2D<AnalogWaveform<double>> historyBuffer, IRange range)
        {
            var merged = new List<AnalogWaveform<double>>();
            foreach (var plot in historyBuffer)
            {
                var samples = new List<AnalogWaveformSample<double>>();
                foreach (var waveform in plot)
                {
                    if (waveform != null && !IsWaveformCompletelyOutOfTimespan(waveform, range))
                    {
                        samples.AddRange(waveform.Samples.Where(sample => IsSampleInRange(sample, range)));
                    }
                }
                var result = AnalogWaveform<double>.FromArray1D(samples.Select(sample => sample.Value).ToArray());
                if (samples.Count > 0)
                {
                    var first = samples[0];
                    result.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                        first.Owner.PrecisionTiming.SampleInterval,
                        first.Owner.PrecisionTiming.GetTimeStamps(first.Index, 1)[0]);
                }
                merged.Add(result);
            }
            return merged.ToArray();
        }
    }
}

using System;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement
{
    // Written new: the one-sample test that 288's FrequencyHelper calls beside the whole-waveform tests, in their terms.
    public static partial class WaveformDataHelpers
    {
        /// <summary>
        /// Determines whether a sample's time stamp lies in the given range: from the minimum, included, to the maximum,
        /// left out, as the subset of a waveform is cut; an infinite range holds every sample. Like the waveform tests,
        /// the bounds are PrecisionDateTime or seconds as a double.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <param name="range">The range.</param>
        /// <returns><c>true</c> if the sample is in range; otherwise, <c>false</c>.</returns>
        public static bool IsSampleInRange<T>(AnalogWaveformSample<T> sample, IRange range)
        {
            if (range.IsInfinite)
            {
                return true;
            }

            DateTime rangeMinimum = ToDateTime(range.GetMinimum());
            DateTime rangeMaximum = ToDateTime(range.GetMaximum());
            DateTime timeStamp = sample.TimeStamp;
            return timeStamp >= rangeMinimum && timeStamp < rangeMaximum;
        }

        private static DateTime ToDateTime(object bound) =>
            bound is PrecisionDateTime precisionBound ? precisionBound.ToDateTime() : new PrecisionDateTime((double)bound).ToDateTime();
    }
}

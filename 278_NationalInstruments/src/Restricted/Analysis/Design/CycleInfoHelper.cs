using System;
namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// This class is used for getting some information about periodic cycle.
    /// </summary>
    public class CycleInfoHelper
    {
        private CycleInfoHelper()
        {
        }

        public CycleInfoHelper(double frequency, double phase, double sampleRate, int numberOfSamples, double dutyCycle)
        {
            // The order matters: InitializeFromParameters sets DutyCycle to -1, so the clamped
            // duty cycle must be assigned after it or it would be lost.
            IsInitialized = InitializeFromParameters(frequency, phase, sampleRate, numberOfSamples);
            // Clamped to [0, 1]; for example 1.4 becomes 1 and -0.2 becomes 0.
            DutyCycle = Math.Min(Math.Max(dutyCycle, 0), 1);
        }

        #region public properties

        //Indicates whether the helper is initialized correctly. CycleInfoHelper will validate the input parameters
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// phase - the phase offset of the periodic signal, value range: [-180, 180]
        /// </summary>
        public double Phase { get; private set; }

        /// <summary>
        /// StartTimeOffset - the time offset of the periodic signal on a graph
        /// </summary>
        public double StartTimeOffset { get; private set; }

        /// <summary>
        /// frequency - the frequency of the periodic signal
        /// </summary>
        public double Frequency { get; private set; }

        /// <summary>
        /// TimeSpan - the timespan per cycle
        /// </summary>
        public double TimeSpan { get; private set; }

        /// <summary>
        /// dutyCycle - the duty cycle of the signal (only for square wave); value range: [0, 1]
        /// </summary>
        public double DutyCycle { get; private set; }

        /// <summary>
        /// wholeTime - the whole time of the input signal
        /// </summary>
        public double WholeTime { get; private set; }

        /// <summary>
        /// sampleInterval - the sample interval of the input signal
        /// </summary>
        public double SampleInterval { get; private set; }

        /// <summary>
        /// sampleRate - the sample rate of the input signal
        /// </summary>
        public double SampleRate { get; private set; }

        /// <summary>
        /// sampleCount - the count of the samples in the input signal
        /// </summary>
        public int SampleCount { get; private set; }

        /// <summary>
        /// cycleCount - the number of the signal cycles of the input signal
        /// </summary>
        public double CycleCount { get; private set; }

        #endregion

        #region methods

        private bool InitializeFromParameters(
            double frequency,
            double phase,
            double sampleRate,
            int numberOfSamples)
        {
            // The sample rate must be at least twice the frequency (Nyquist). On failure no
            // property is set, and IsInitialized stays false.
            if (!(frequency > 0 && sampleRate > 0 && numberOfSamples > 0 && sampleRate >= 2 * frequency))
                return false;
            if (phase > 180 || phase < -180)
            {
                // IEEERemainder returns a value in [-180, 180]; for example 540 gives 180 and 370
                // gives 10. The two checks below are further guards on the range.
                phase = Math.IEEERemainder(phase, 360);
                phase = phase > 180 ? phase - 360 : phase;
                phase = phase < -180 ? phase + 360 : phase;
            }

            Phase = phase;
            Frequency = frequency;
            TimeSpan = 1 / Frequency;
            // The phase is converted to a time offset within one period; for example a phase of 90
            // at 10 Hz gives 0.25 * 0.1 = 0.025 s.
            StartTimeOffset = Phase / 360 * TimeSpan;
            // A negative phase is wrapped into [0, TimeSpan]; for example -90 at 10 Hz gives
            // -0.025 + 0.1 = 0.075 s.
            StartTimeOffset = StartTimeOffset < 0 ? StartTimeOffset + TimeSpan : StartTimeOffset;
            DutyCycle = -1;
            SampleRate = sampleRate;
            SampleCount = numberOfSamples;
            SampleInterval = SampleRate > 0 ? 1 / SampleRate : 0;
            // WholeTime covers the intervals between samples, so 1000 samples at 1000 Hz give
            // 0.999 s, while CycleCount uses the full 1 s.
            WholeTime = (SampleCount - 1) * SampleInterval;
            CycleCount = SampleCount * SampleInterval * Frequency;
            return true;
        }

        public bool GetPrecisionMedianPoint(double startTime, out double medianPoint)
        {
            // A start time of exactly 0 is replaced by the negative phase offset, so the median
            // point is measured from the start of the cycle and not from the graph origin.
            double precisionStartTime = startTime.Equals(0) ? -StartTimeOffset : startTime;
            // The median point is where a square wave switches level, at DutyCycle of the period
            // after the start; a negative result is moved forward by one period.
            medianPoint = precisionStartTime + TimeSpan * DutyCycle;
            if (medianPoint < 0)
            {
                medianPoint += TimeSpan;
            }
            // The out value is still computed when the helper is not initialized, so callers must
            // check the return value.
            return IsInitialized;
        }

        /// <summary>
        /// This is for the helper class used by square wave
        /// </summary>
        /// <param name="boundingStartTime">the new start time of the generated square wave signal, relative to the input signal; value range: [0, wholeTime];
        /// please make sure the (boundingStartTime + boundingTimeSpan) do not exceed the whole time of the input signal;</param>
        /// <param name="boundingTimeSpan">the duration of the generated square wave signal; value range: [0, wholeTime];please make sure the
        /// (boundingStartTime + boundingTimeSpan) do not exceed the whole time of the input signal;</param>
        /// <param name="startIndex">new index of the value in the input signal, relative to the new square wave signal which will be generated;</param>
        /// <param name="numberOfSamples">new number of samples of the generated square wave signal</param>
        /// <param name="startTime">the new start time of the generated square wave signal, relative to the generated square wave signal;</param>
        /// <param name="timeSpan">the new time duration of the generated square wave signal, relative to the generated square wave signal;</param>
        public bool TruncateSignal(
            double boundingStartTime,
            double boundingTimeSpan,
            out int startIndex,
            out int numberOfSamples,
            out double startTime,
            out double timeSpan)
        {
            // The window must lie inside [0, WholeTime]; otherwise every out value is zero and
            // false is returned.
            if (boundingStartTime < 0
                || boundingTimeSpan < 0
                || boundingStartTime > WholeTime
                || boundingStartTime + boundingTimeSpan > WholeTime)
            {
                startIndex = numberOfSamples = 0;
                startTime = timeSpan = 0;
                return false;
            }
            double resampledTime = boundingStartTime;
            // Ceiling and Floor keep only the sample points that lie inside the window; lastIndex
            // is capped at the final sample. For example, with an interval of 0.1, start 0.25 and
            // span 0.5 give indices 3..7, so 5 samples starting at 0.3.
            startIndex = (int)Math.Ceiling(resampledTime / SampleInterval);
            int lastIndex = Math.Min((int)Math.Floor((resampledTime + boundingTimeSpan) / SampleInterval), SampleCount - 1);
            numberOfSamples = lastIndex - startIndex + 1;
            startTime = startIndex * SampleInterval;
            timeSpan = (numberOfSamples - 1) * SampleInterval;
            return true;
        }
        #endregion

    }

}

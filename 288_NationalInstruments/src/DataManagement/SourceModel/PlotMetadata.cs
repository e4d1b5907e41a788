using System;
using System.Collections.ObjectModel;
using System.Linq;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines the plot metadata used for how signals are plotted.
    /// </summary>
    public abstract class PlotMetadata
    {
        #region Gettors and Settors

        /// <summary>
        /// Gets the data type of the signal.
        /// </summary>
        public abstract ValriTor DataType { get; }

        /// <summary>
        /// Gets the external property dictionary of the plot metadata.
        /// </summary>
        public abstract ExtendedPropertyDictionary Properties { get; }

        /// <summary>
        /// Gets the waveform specific property dictionary of the plot metadata.
        /// </summary>
        public abstract ExtendedPropertyDictionary WaveformProperties { get; }

        /// <summary>
        /// Gets the number of samples.
        /// </summary>
        public abstract long SampleCount { get; }

        /// <summary>
        /// Tries to retrieve the start time of the signal, if it is a waveform.
        /// </summary>
        /// <param name="startTime">The start time being retrieved.</param>
        public abstract bool TryGetStartTime(out PrecisionDateTime startTime);

        /// <summary>
        /// Changes the start time of the metadata.
        /// </summary>
        /// <param name="startTime">The new start time.</param>
        public abstract void SetStartTime(PrecisionDateTime startTime);

        /// <summary>
        /// Tries to retrieve the start offset of the signal.
        /// </summary>
        /// <param name="startOffset">The start offset being retrieved.</param>
        public abstract bool TryGetStartOffset(out double startOffset);

        /// <summary>
        /// Changes the start offset of the metadata.
        /// </summary>
        /// <param name="offset">The new start offset.</param>
        public abstract void SetStartOffset(double offset);

        /// <summary>
        /// Gets the increment of the data, in seconds.
        /// </summary>
        public abstract double Increment { get; }

        /// <summary>
        /// Tries to retrieve the unit of the data.
        /// </summary>
        public abstract bool TryGetUnit(out Unit unit);

        /// <summary>
        /// Tries to retrieve the name of the data.
        /// </summary>
        public abstract bool TryGetName(out string name);

        /// <summary>
        /// Clones the plot metadata.
        /// </summary>
        public abstract PlotMetadata Clone();

        #endregion Gettors and Settors

        #region Range Mapping Methods

        /// <summary>
        /// Gets the relative range and offset necessary to get from the given range to the metadata's sample range.
        /// The range is relative to the start time.
        /// </summary>
        /// <param name="range">The range to determine the relative range and the offset to.</param>
        /// <param name="startTime">An optional reference start time used when the caller knows it.</param>
        /// <param name="offset">The resultant offset.</param>
        public Range<double> GetRelativeRangeAndOffset(Range<PrecisionDateTime> range,
            PrecisionDateTime? startTime, out double offset)
        {
            // The zero time is the default reference when no start time is supplied.
            PrecisionDateTime sourceStartTime =
                PrecisionDateTime.FromLabViewTime(0L, 0L);
            // The source start time is read only when the caller passes a start time. Otherwise
            // both times are zero, the offset is 0, and the range is measured from the zero time.
            if (startTime.HasValue)
            {
                TryGetStartTime(out sourceStartTime);
            }
            else
            {
                startTime = sourceStartTime;
            }

            var doubleSourceTime = ConvertToDouble<PrecisionDateTime, PrecisionTimeDescriptor>(sourceStartTime);
            // startTime always has a value at this point, so the boxed value casts to
            // PrecisionDateTime. Unsupported conversions yield 0.
            var doubleStartTime = ConvertToDouble<PrecisionDateTime, PrecisionTimeDescriptor>(startTime);
            var doubleMinimum = ConvertToDouble<PrecisionDateTime, PrecisionTimeDescriptor>(range.Minimum);
            var doubleMaximum = ConvertToDouble<PrecisionDateTime, PrecisionTimeDescriptor>(range.Maximum);
            // The offset, in seconds, from the caller's start time to this signal's start time.
            offset = doubleSourceTime - doubleStartTime;
            // One increment past the last sample, because it uses SampleCount increments rather
            // than SampleCount - 1.
            var endTime = doubleSourceTime + Increment * SampleCount;
            // Example: start 100, increment 0.5, 10 samples gives end 105. A range of 102..110
            // yields 2..5. A range of 90..103 is clamped to 0..3.
            var minimum = Math.Max(doubleMinimum - doubleSourceTime, 0.0);
            var maximum = Math.Max(0.0, minimum +
                Math.Min(endTime, doubleMaximum) -
                      Math.Max(doubleMinimum, doubleSourceTime));
            // Also reached when the range starts after the data ends. For example, 110..120 gives
            // minimum 10 and maximum 5.
            if (maximum < minimum)
            {
                // Happens when doubleMinimum > doubleMaximum
                return new Range<double>(0.0, 0.0);
            }

            return new Range<double>(minimum, maximum);
        }

        /// <summary>
        /// Gets the relative range and offset necessary to get from the given range to the metadata's sample range.
        /// The range is relative to the start offset.
        /// </summary>
        /// <param name="range">The range to determine the sample offset and count from.</param>
        /// <param name="startOffset">An optional reference start offset used when the caller knows it.</param>
        /// <param name="offset">The resultant offset.</param>
        public Range<double> GetRelativeRangeAndOffset(Range<double> range,
            double? startOffset, out double offset)
        {
            double sourceStartOffset = 0.0;
            if (startOffset.HasValue)
            {
                // Falls back to 0 when the signal has no start offset.
                if (!TryGetStartOffset(out sourceStartOffset))
                {
                    sourceStartOffset = 0.0;
                }
            }
            else
            {
                startOffset = sourceStartOffset;
            }

            offset = sourceStartOffset - startOffset.Value;
            var endTime = sourceStartOffset + Increment * SampleCount;
            var minimum = Math.Max(range.Minimum - sourceStartOffset, 0.0);
            // Unlike the timestamp overload, nothing here stops maximum from falling below
            // minimum. SampleRange then clamps a negative count to zero.
            var maximum = minimum +
                          Math.Min(endTime, range.Maximum) -
                          Math.Max(range.Minimum, sourceStartOffset);
            return new Range<double>(minimum, maximum);
        }

        /// <summary>
        /// Given a desired positional range, determines the corresponding sample range to plot.
        /// </summary>
        public SampleRange GetSampleRange(Range<PrecisionDateTime> desiredRange, PrecisionDateTime? startTime)
        {
            // The offset is not needed because the sample range depends only on the relative
            // range.
            double unusedOffset;
            Range<double> relativeDesiredRange = GetRelativeRangeAndOffset(desiredRange, startTime, out unusedOffset);
            return SampleRangeFromRelativeRange(relativeDesiredRange);
        }

        /// <summary>
        /// Given a desired positional range, determines the corresponding sample range to plot.
        /// </summary>
        public SampleRange GetSampleRange(Range<double> desiredRange, double? startOffset)
        {
            double unusedOffset;
            Range<double> relativeDesiredRange = GetRelativeRangeAndOffset(desiredRange, startOffset, out unusedOffset);
            return SampleRangeFromRelativeRange(relativeDesiredRange);
        }

        /// <summary>
        /// Gets the total range of a collection of PlotMetadata. Will provide a timestamp range if more than one is a
        /// waveform type, otherwise will provide the numeric range.
        /// </summary>
        public static IRange GetTotalRange(Collection<PlotMetadata> plotProperties)
        {
            // Plots with no samples are dropped so they cannot set the start or be taken as the
            // first plot. The filtered list is a copy, so the caller's collection is not changed.
            plotProperties = new Collection<PlotMetadata>(
                plotProperties.Where(p => p.SampleCount > 0L).ToList());

            // Used as the result when the first plot has neither a start time nor a start offset,
            // or when no plots remain. An empty list gives 0..0.
            IRange range = (IRange)GetTotalRelativeRange(plotProperties);
            var firstWaveform = plotProperties.FirstOrDefault();
            var minTime = PrecisionDateTime.MinValue;
            var minOffset = 0.0;
            // Only the first remaining plot decides between a timestamp range and a numeric range.
            // Plots of the other kind are skipped in the loops below.
            bool isTimestampProperty = firstWaveform?.TryGetStartTime(out minTime) ?? false;
            bool isNumericProperty = firstWaveform?.TryGetStartOffset(out minOffset) ?? false;
            // The maximum starts at the first start, so a single one-sample plot gives a
            // zero-width range.
            var maxTime = minTime;
            var maxOffset = minOffset;

            // determine if this is a timestamp plot or not
            if (isTimestampProperty)
            {
                foreach (PlotMetadata p in plotProperties)
                {
                    PrecisionDateTime startTime;
                    if (p.TryGetStartTime(out startTime))
                    {
                        if (startTime < minTime)
                        {
                            minTime = startTime;
                        }

                        // The end is the last sample, SampleCount - 1 increments after the start.
                        // For example, 10 samples at 0.5 s end 4.5 s after the start.
                        PrecisionDateTime endTime = startTime.AddSeconds(p.Increment * (p.SampleCount - 1));
                        if (endTime > maxTime)
                        {
                            maxTime = endTime;
                        }
                    }
                }

                range = new Range<PrecisionDateTime>(minTime, maxTime);
            }
            else if (isNumericProperty)
            {
                foreach (PlotMetadata p in plotProperties)
                {
                    double startOffset;
                    if (p.TryGetStartOffset(out startOffset))
                    {
                        if (startOffset < minOffset)
                        {
                            minOffset = startOffset;
                        }

                        double endOffset = startOffset + p.Increment * (p.SampleCount - 1);
                        if (endOffset > maxOffset)
                        {
                            maxOffset = endOffset;
                        }
                    }
                }

                range = new Range<double>(minOffset, maxOffset);
            }

            return range;
        }

        /// <summary>
        /// Used for scrolling multigraph plots by samples, offsets the range to the first plot's start time.
        /// </summary>
        public static IRange GetTotalAlignedRange(Collection<PlotMetadata> plotProperties)
        {
            // Plots are not filtered here. A plot with zero samples gives a negative span, and the
            // maximum against 0 discards it.
            Range<double> relativeRange = GetTotalRelativeRange(plotProperties);
            PlotMetadata firstWaveform = plotProperties.FirstOrDefault();

            // Plots without a start time keep the relative range unchanged.
            if (firstWaveform?.TryGetStartTime(out PrecisionDateTime startTime) != true)
            {
                return relativeRange;
            }

            // The relative range is placed at the zero time. The start time read above does not
            // move it.
            return relativeRange.AddOffset(PrecisionDateTime.FromLabViewTime(0L, 0L));
        }

        private static Range<double> GetTotalRelativeRange(Collection<PlotMetadata> plotProperties)
        {
            var duration = 0.0;
            foreach (PlotMetadata p in plotProperties)
            {
                // The longest span among the plots. Starting at 0 means an empty collection gives
                // 0..0.
                duration = Math.Max(duration, p.Increment * (p.SampleCount - 1));
            }

            return new Range<double>(0.0, duration);
        }

        #endregion Range Mapping Methods

        #region Helper Methods

        /// <summary>
        /// Use the relative range to determine the sample range to plot.
        /// </summary>
        private SampleRange SampleRangeFromRelativeRange(Range<double> relativeDesiredRange)
        {
            // Example: increment 0.5 and a relative range of 2..5 give offset 4 and end 10, so the
            // count is 7 because the end is inclusive.
            long offset = (long)Math.Floor(relativeDesiredRange.Minimum / Increment);
            long offsetEnd = (long)Math.Floor(relativeDesiredRange.Maximum / Increment);
            // Both ends in the first increment give an empty range, not one sample. For example,
            // 0..0.3 at increment 0.5 gives (0, 0).
            if (offset == 0 && offsetEnd == 0)
            {
                return new SampleRange(0, 0);
            }

            return new SampleRange(offset, offsetEnd - offset + 1);
        }

        /// <summary>
        /// Converts a value to a double using the given conversion operations, or returns zero if unsupported.
        /// </summary>
        private static double ConvertToDouble<T, TOperations>(object time)
            where TOperations : IOpConversion<T, double>, new()
        {
            var converter = new TOperations();
            double resultTime;
            // The cast throws if the boxed value is not a T.
            return converter.TryConvert((T)time, out resultTime) != ConversionResult.Unsupported
                       ? resultTime
                       : 0.0;
        }

        #endregion Helper Methods
    }
}

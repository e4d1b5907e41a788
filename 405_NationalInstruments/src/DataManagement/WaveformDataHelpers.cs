/*
 * Trims analog waveforms to a horizontal time range for display. GetSubsetOfWaveformArray takes a
 * single AnalogWaveform of any sample type, or a one-dimensional list of them, and calls the
 * private generic GetWaveformSubset through reflection for each one. GetWaveformSubset first uses
 * the two timespan tests to return the waveform unchanged or an empty one, and only
 * binary-searches the timestamps for a partial overlap. Range bounds can be PrecisionDateTime
 * values or doubles, which are turned into PrecisionDateTime.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.DataManagement
{
    /// <summary>
    /// Helper class for waveforms.
    /// </summary>
    public static partial class WaveformDataHelpers
    {
        /// <summary>
        /// Determines whether the specified waveform is in the given range.
        /// </summary>
        /// <param name="waveform">The waveform.</param>
        /// <param name="range">The range.</param>
        /// <returns>
        /// <c>true</c> if completely in range; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsWaveformCompletelyInTimespan<T>(AnalogWaveform<T> waveform, IRange range)
        {
            // An infinite range contains every waveform, including an empty one.
            if (range.IsInfinite)
            {
                return true;
            }

            if (waveform.SampleCount > 0)
            {
                DateTime rangeMinimum;
                DateTime rangeMaximum;
                // The type of the minimum is taken to be the type of the maximum as well; a double
                // bound is converted through the PrecisionDateTime constructor.
                if (range.GetMinimum() is PrecisionDateTime)
                {
                    rangeMinimum = ((PrecisionDateTime)range.GetMinimum()).ToDateTime();
                    rangeMaximum = ((PrecisionDateTime)range.GetMaximum()).ToDateTime();
                }
                else
                {
                    rangeMinimum = new PrecisionDateTime((double)range.GetMinimum()).ToDateTime();
                    rangeMaximum = new PrecisionDateTime((double)range.GetMaximum()).ToDateTime();
                }

                // Only the first and last samples are compared, so the samples are taken to be in
                // ascending time order.
                DateTime sampleMinimum = waveform.Samples[0].TimeStamp;
                DateTime sampleMaximum = waveform.Samples[waveform.SampleCount - 1].TimeStamp;

                return sampleMinimum >= rangeMinimum &&
                    sampleMinimum <= rangeMaximum &&
                    sampleMaximum >= rangeMinimum &&
                    sampleMaximum <= rangeMaximum;
            }
            
            // An empty waveform is never reported as completely in range, but it is reported as
            // completely out of range.
            return false;
        }

        /// <summary>
        /// Determines whether the specified waveform is completely out of the given range.
        /// </summary>
        /// <param name="waveform">The waveform.</param>
        /// <param name="range">The range.</param>
        /// <returns>
        /// <c>true</c> if completely out of range; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsWaveformCompletelyOutOfTimespan<T>(AnalogWaveform<T> waveform, IRange range)
        {
            if (range.IsInfinite)
            {
                return false;
            }

            if (waveform.SampleCount > 0)
            {
                DateTime rangeMinimum;
                DateTime rangeMaximum;
                if (range.GetMinimum() is PrecisionDateTime)
                {
                    rangeMinimum = ((PrecisionDateTime)range.GetMinimum()).ToDateTime();
                    rangeMaximum = ((PrecisionDateTime)range.GetMaximum()).ToDateTime();
                }
                else
                {
                    rangeMinimum = new PrecisionDateTime((double)range.GetMinimum()).ToDateTime();
                    rangeMaximum = new PrecisionDateTime((double)range.GetMaximum()).ToDateTime();
                }

                DateTime sampleMinimum = waveform.Samples[0].TimeStamp;
                DateTime sampleMaximum = waveform.Samples[waveform.SampleCount - 1].TimeStamp;

                // A waveform is out if both ends are before the minimum, or both are at or after
                // the maximum. With a range of 10 to 20, samples from 20 to 25 count as out, while
                // samples from 5 to 10 do not.
                return
                    (sampleMinimum < rangeMinimum && sampleMaximum < rangeMinimum) ||
                    (sampleMaximum >= rangeMaximum && sampleMinimum >= rangeMaximum);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the subset of the waveform array which is shown on the visible chart range.
        /// </summary>
        /// <param name="data">The complete data set.</param>
        /// <param name="range">The range.</param>
        /// <returns>
        /// An array of waveforms whose sample count is 0 or not overlapping with the visible range of chart.
        /// </returns>
        public static object GetSubsetOfWaveformArray(this object data, IRange range)
        {
            // The lookup is by name because the subset method is generic and its sample type is
            // known only at run time.
            MethodInfo method = typeof(WaveformDataHelpers).GetMethod("GetWaveformSubset", BindingFlags.Static | BindingFlags.NonPublic);
            if (data != null && data.GetType().IsGenericType && data.GetType().GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
            {
                Type dataType = data.GetType().GetGenericArguments()[0];
                // A single waveform gives back a single waveform, not an array.
                return method.MakeGenericMethod(dataType).Invoke(null, new[] { range, data });
            }
            var list = data as IList;
            if (list == null)
            {
                return null;
            }
            // The sample type of the first element is used to close the method for every element,
            // so the list is expected to hold waveforms of one sample type.
            if (list.Count > 0 && list.GetRank() == 1)
            {
                var typeToEval = list[0];
                if (typeToEval != null && typeToEval.GetType().IsGenericType && typeToEval.GetType().GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
                {
                    var toInvoke = method.MakeGenericMethod(typeToEval.GetType().GetGenericArguments()[0]);
                    object[] result = new object[list.Count];
                    for (int i = 0; i < list.Count; i++)
                    {
                        result[i] = toInvoke.Invoke(null, new[] { range, list[i] }); 
                    }

                    return result;
                }
            }

            // Null is returned for a null input, an empty list, a list with another rank, or a
            // list whose first element is null or not an analog waveform.
            return null;
        }

        /// <summary>
        /// Copies every extended property from the original waveform to the destination,
        /// overwriting values under matching keys and leaving destination-only keys in place.
        /// </summary>
        public static void CopyPropertyDictionary<T1, T2>(AnalogWaveform<T1> originalWaveform, AnalogWaveform<T2> destinationWaveform)
        {
            ExtendedPropertyDictionary source = originalWaveform.ExtendedProperties;
            foreach (string key in source.Keys)
            {
                if (destinationWaveform.ExtendedProperties.Contains(key))
                {
                    destinationWaveform.ExtendedProperties[key] = source[key];
                }
                else
                {
                    destinationWaveform.ExtendedProperties.Add(key, source[key]);
                }
            }
        }

        private static AnalogWaveform<TData> GetWaveformSubset<TData>(IRange horizontalRange, object inputWaveform)
        {
            AnalogWaveform <TData> waveform = (AnalogWaveform<TData>)inputWaveform;

            // A waveform that is entirely inside the range is returned as the same instance.
            if (IsWaveformCompletelyInTimespan(waveform, horizontalRange))
            {
                return waveform;
            }

            if (!IsWaveformCompletelyOutOfTimespan(waveform, horizontalRange))
            {
                Buffer<PrecisionDateTime> timeStampBuffer = waveform.GetPrecisionTimeStampBuffer();
                int first;
                int last;
                PrecisionDateTime minimum;
                PrecisionDateTime maximum;
                if (horizontalRange.GetMinimum() is PrecisionDateTime)
                {
                    minimum = (PrecisionDateTime)horizontalRange.GetMinimum();
                    maximum = (PrecisionDateTime)horizontalRange.GetMaximum();
                }
                else
                {
                    minimum = new PrecisionDateTime((double)horizontalRange.GetMinimum());
                    maximum = new PrecisionDateTime((double)horizontalRange.GetMaximum());
                }

                // The two searches give the sample indices for the range ends; the subset takes
                // last minus first samples starting at first.
                BufferHelpers.BinarySearch(timeStampBuffer, minimum, new PrecisionTimeDescriptor(), out first);
                BufferHelpers.BinarySearch(timeStampBuffer, maximum, new PrecisionTimeDescriptor(), out last);

                if (first < last)
                {
                    AnalogWaveform<TData> result = WaveformHelpers.CreateAnalogWaveform(waveform.GetRawData(first, last - first));
                    CopyPropertyDictionary(waveform, result);
                    // The start time moves forward by first sample intervals; with a 0.1 second
                    // interval and first equal to 30, the new timestamp is 3 seconds later.
                    result.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                            waveform.PrecisionTiming.SampleInterval,
                            waveform.PrecisionTiming.TimeStamp.AddSeconds(first * waveform.PrecisionTiming.SampleInterval.TotalSeconds),
                            waveform.PrecisionTiming.TimeOffset);

                    return result;
                }
            }

            // Reached when the waveform is completely out of range or the search finds no samples;
            // the empty result keeps the original timing.
            AnalogWaveform<TData> empty = WaveformHelpers.CreateAnalogWaveform(new TData[] { });
            empty.PrecisionTiming = waveform.PrecisionTiming;
            return empty;
        }
    }
}

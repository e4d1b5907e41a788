using System;

namespace NationalInstruments.Internal
{
    internal static class WaveformUtility
    {
        #region Static Sample Type Helpers
        
        /// <summary>
        /// Returns a value indicating whether the specified type parameter <paramref name="sampleType"/> is
        /// in a list of allowed waveform sample data types.
        /// </summary>
        /// <param name="sampleType">"Sample data type that is being tested.</param>
        /// <returns>True if the sample type is valid.</returns>
        public static bool IsValidSampleType(Type sampleType)
        {
            // Only these primitive numeric types are accepted; bool, char and any other type
            // return false.
            return sampleType == typeof(double)
                || sampleType == typeof(float)
                || sampleType == typeof(byte)
                || sampleType == typeof(sbyte)
                || sampleType == typeof(short)
                || sampleType == typeof(ushort)
                || sampleType == typeof(int)
                || sampleType == typeof(uint)
                || sampleType == typeof(long)
                || sampleType == typeof(ulong)
                || sampleType == typeof(decimal);
        }

        /// <summary>
        /// Returns a value indicating whether the specified type parameter <paramref name="sampleComplexType"/> is
        /// in a list of allowed waveform sample data types.
        /// </summary>
        /// <param name="sampleComplexType">"Sample complex data type that is being tested.</param>
        /// <returns>True if the sample type is valid.</returns>
        public static bool IsValidComplexSampleType(Type sampleComplexType)
        {
            return sampleComplexType == typeof(NationalInstruments.ComplexDouble)
                || sampleComplexType == typeof(NationalInstruments.ComplexSingle)
                || sampleComplexType == typeof(NationalInstruments.ComplexInt16);
        }

        /// <summary>
        /// Returns a value indicating whether the specified type parameter <paramref name="sampleSpectrumType"/> is
        /// in a list of allowed waveform sample data types.
        /// </summary>
        /// <param name="sampleSpectrumType">"Sample spectrum data type that is being tested.</param>
        /// <returns>True if the sample type is valid.</returns>
        public static bool IsValidSpectrumSampleType(Type sampleSpectrumType)
        {
            return sampleSpectrumType == typeof(double) || sampleSpectrumType == typeof(float);
        }
        #endregion

        #region Mono-dimensional and multi-dimensional Array Helpers

        /// <summary>
        /// Verifies the array is a mono-dimensional array. If not this method throws an exception
        /// </summary>
        /// <param name="array">The array to verify</param>
        public static void VerifyArray1D(Array array)
        {
            if (array == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("array");
            }
            if (array.Rank != 1)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("array", "Array must have a rank of one.");
            }
        }

        /// <summary>
        /// Verifies the array is a mono-dimensional array. If not this method throws an exception
        /// </summary>
        /// <param name="array">The array to verify</param>
        public static void VerifyArray1DIsAssignable(Array array, Type type)
        {
            VerifyArray1D(array);
            // The check is that values of the given type can be stored in the array, for example
            // an object[] accepts any type but a double[] rejects an int.
            if (!array.GetType().GetElementType().IsAssignableFrom(type))
            {
                throw ExceptionBuilder.InvalidCast(array.GetType().GetElementType(), type);
            }
        }

        /// <summary>
        /// Verifies the array is a multi-dimensional array. If not this method throws an exception.
        /// </summary>
        /// <param name="array">The array to verify</param>
        public static void VerifyArray2D(Array array)
        {
            if (array == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("array");
            }
            if (array.Rank != 2)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("array", "Array rank must be 2.");
            }
        }

        #endregion

        /// <summary>
        /// Verifies that for the given waveform, read buffer, offset and count that all arguments are safe for a GetScaledData operation.
        /// </summary>
        /// <param name="waveform">The waveform to check.</param>
        /// <param name="sampleIndex">The location within the waveform to read.</param>
        /// <param name="count">The number of samples to read from the wvaeform.</param>
        /// <param name="buffer">The buffer to fill.</param>
        /// <param name="arrayIndex">The location within the <paramref name="buffer"/> to start filling.</param>
        public static void VerifyGetScaledDataArguments(IWaveform waveform, int sampleIndex, int count, Array buffer, int arrayIndex)
        {
            if (buffer == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("buffer");
            }
            if (waveform == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
            }
            // Check to block negative sampleIndex, count, and arrayIndex
            if (sampleIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
            }
            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }
            if (arrayIndex < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
            }

            // Both values are already known to be non-negative here; a sum past int.MaxValue wraps
            // negative and then passes this check.
            if (sampleIndex + count > waveform.SampleCount)
            {
                // The specified capacity is less than the number of samples to be read from the waveform.
                throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "samples");
            }
            if (arrayIndex + count > buffer.Length)
            {
                // The specified array index is outside the bounds of the array.
                throw ExceptionBuilder.BufferOverflow("arrayIndex", "count", "buffer");
            }
        }

        /// <summary>
        /// This method is used to check if all computed timestamps are valid. A timestamp is considered valid if the computed value
        /// is not less than <see cref="DateTime.MinValue"/> and not greater than <see cref="DateTime.MaxValue"/>.
        /// </summary>
        /// <param name="timing">A <see cref="WaveformTiming"/> object used to compute timestamps.</param>
        /// <param name="sampleCount">Number of samples in the waveform.</param>
        /// <returns>True if all computed timestamps are valid, false otherwise.</returns>
        public static bool AllTimeStampsValid(WaveformTiming timing, int sampleCount)
        {
            //Only check regular waveforms
            if (timing.HasTimeStamp && timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                try
                {
                    // An empty waveform is treated like one sample, so only the start time itself
                    // is checked.
                    var last = Math.Max(0, sampleCount - 1);
                    // For example, a one-second interval over 1,000 samples adds 999 seconds of
                    // ticks to the start time; checked turns a 64-bit overflow into a false
                    // result.
                    var computedTimestamp = checked(timing.StartTime.Ticks + timing.SampleInterval.Ticks * last);
                    // With a negative interval the result can fall below MinValue, so both
                    // bounds are checked.
                    if (computedTimestamp > DateTime.MaxValue.Ticks || computedTimestamp < DateTime.MinValue.Ticks)
                    {
                        return false;
                    }
                }
                catch (OverflowException)
                {
                    return false;
                }
            }
            return true;
        }

        public static string GetExtendedStringProperty(ExtendedPropertyDictionary extendedProperties, string key) 
        {
            var result = string.Empty;
            var containsKey = extendedProperties.Contains(key) && extendedProperties[key] is string;
            if(containsKey)
            {
                result = (string)extendedProperties[key];
            }
            return result;
        }

        /// <summary>
        /// The default is written only when the key is missing or holds a non-string, and is then
        /// overwritten by newValue straight away.
        /// </summary>
        public static void SetExtendedStringProperty(ExtendedPropertyDictionary extendedProperties, string key, string newValue, string defaultValue) 
        {
            var containsKey = extendedProperties.Contains(key) && extendedProperties[key] is string;
            if (!containsKey)
            {
                extendedProperties[key] = defaultValue;
            }
            extendedProperties[key] = newValue;
        }

        /// <summary>
        /// Returns whether this waveform has accurate computable timestamps.
        /// </summary>
        /// <param name="timing">The timing being checked for having regular or irregular timestamps.</param>
        /// <returns>Whether the timing has timestamps.</returns>
        public static bool HasTimeStamps(this WaveformTiming timing)
        {
            switch (timing.SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.None:
                    return false;
                case WaveformSampleIntervalMode.Regular:
                    // A regular waveform with a zero interval gives every sample the same time, so
                    // it counts as having no usable timestamps.
                    return timing.HasTimeStamp && timing.SampleInterval != TimeSpan.Zero;
                case WaveformSampleIntervalMode.Irregular:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns whether this waveform has accurate associated timestamps.
        /// </summary>
        /// <param name="timing">The <see cref="PrecisionWaveformTiming"/> being checked for having timestamps.</param>
        /// <returns>Whether the timing object has timestamps.</returns>
        public static bool HasTimeStamps(this PrecisionWaveformTiming timing)
        {
            switch (timing.SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.None:
                    return false;
                case WaveformSampleIntervalMode.Regular:
                    return timing.HasTimeStamp && timing.SampleInterval != PrecisionTimeSpan.Zero;
                case WaveformSampleIntervalMode.Irregular:
                    return true;
                default:
                    return false;
            }
        }
    }
}

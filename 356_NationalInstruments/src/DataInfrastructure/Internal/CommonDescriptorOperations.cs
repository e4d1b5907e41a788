using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Contains routines that are usable by multiple descriptors but would prefer not to live in
    /// them as a shared value.
    /// </summary>
    internal static class CommonDescriptorOperations
    {
        #region IOpFormat<T>
        
        /// <summary>
        /// Gets the maximum number of digits that will be outputted to parse a <see cref="double"/> in the general format.
        /// </summary>
        public const int DoubleMaximumRoundDigits = 15;

        /// <summary>
        /// Gets the maximum number of digits that will be outputted to parse a <see cref="float"/> in the general format.
        /// </summary>
        public const int SingleMaximumRoundDigits = 8;
        #endregion

        #region IOpFormat<T>
        /// <summary>
        /// Returns the string representation of <paramref name="value"/> for <paramref name="format"/> if
        /// <paramref name="value"/> is negative zero.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="formatProvider">The format provider to use.</param>
        /// <returns>The string representation of <paramref name="value"/> or null.</returns>
        public static string TryFormatNegativeZero(double value, string format, IFormatProvider formatProvider)
        {
            // Returns null for any value that is not negative zero, so callers fall back to normal
            // formatting.
            if (!value.IsNegativeZero())
            {
                return null;
            }

            var numberFormat = ComplexParser.GetNumberFormat(formatProvider);
            // Standard formatting drops the sign of -0.0, so the culture's negative sign is added
            // in front by hand.
            return numberFormat.NegativeSign + value.ToString(format, formatProvider);
        }
        #endregion

        #region IOpDigitPosition<double>

        /// <summary>
        /// The constant text for the timing trait.
        /// </summary>
        public const string TimingName = "Timing";

        /// <summary>
        /// Gets the largest integral digit position.
        /// </summary>
        /// <param name="value">The value to use in deducing the largest integral digit position.</param>
        /// <returns>The largest integral digit position.</returns>
        /// <remarks>Uses algorithm detailed in doc for double base type.</remarks>
        public static int GetLargestIntegralDigitPosition(double value)
        {
            // NaN has its sign forced to 0, so its result is NaN and it is caught by the special
            // value check below.
            var sign = double.IsNaN(value) ? 0 : Math.Sign(value);
            var truncValue = Truncate(Math.Abs(value));
            // Log10 of the integral part plus 1 gives the digit count; for example, 101 gives 1 +
            // 2.004, which is 3.004 and truncates to 3.
            var logValue = 1 + Math.Log10(truncValue);
            var truncLogValue = Truncate(sign * logValue);
            // A value below 1 truncates to 0, which makes the log negative infinity; that case
            // returns 0.
            if (truncLogValue.IsSpecialValue())
            {
                return 0;
            }

            return (int)truncLogValue;
        }

        /// <summary>
        /// Gets the largest fractional digit position.
        /// </summary>
        /// <param name="value">The value to use in deducing the largest fractional digit position.</param>
        /// <returns>The largest fractional digit position.</returns>
        /// <remarks>The algoritm from doc: 1 + Ceiling( Abs( Log10( Abs( Value ) % 1 ) ) ), but we want
        /// to return zero for the whole values and Log10( 0 ) = NaN. So skip it.</remarks>
        public static int GetLargestFractionalDigitPosition(double value)
        {
            var absValue = Math.Abs(value);
            // For 0.01 the fraction is 0.01, the log is -2, and the result is 2.
            var fracValue = absValue - Truncate(absValue);
            var logValue = Math.Log10(fracValue);
            var absLogValue = Math.Ceiling(Math.Abs(logValue));
            // A whole number has a fraction of 0, so the log is negative infinity and the result
            // is 0.
            if (absLogValue.IsSpecialValue())
            {
                return 0;
            }

            return (int)absLogValue;
        }
        #endregion

        #region IOpMath<double>
        /// <summary>
        /// Returns an integer whose value is the integral part of value and whose digits are truncated.
        /// </summary>
        /// <param name="value">The value to truncate.</param>
        /// <returns>The integral part of value.</returns>
        public static double Truncate(double value)
        {
            return Math.Truncate(value);
        }

        /// <summary>
        /// Returns the ratio between of two double number.
        /// </summary>
        /// <param name="value">The first operand.</param>
        /// <param name="operand">The second operand.</param>
        /// <returns>A double represendation that represent the ratio between value and operand.</returns>
        /// <remarks>For the double and single we don't check the bounds. The double MaxValue / double.Epsilon is about 8e+330
        /// which exceeds the double capacity, the result will be infinity. But in the worth case the right operand will be
        /// reasonable. This is a kind of tradeoff, even though the operands have good ranges but the result goes infinity.
        /// </remarks>
        public static double Ratio(double value, double operand)
        {
            // A zero divisor returns 0 instead of infinity or NaN.
            if (operand.Equals(0))
            {
                return 0;
            }

            return value / operand;
        }
        #endregion

        /// <summary>
        /// Returns the byte size of a primitive type, or 0 for non-primitive types and for
        /// primitives not listed, such as IntPtr.
        /// </summary>
        public static int GetPrimitiveByteSize(this Type dataType)
        {
            if (!dataType.IsPrimitive)
            {
                return 0;
            }

            switch (Type.GetTypeCode(dataType))
            {
                case TypeCode.Boolean:
                    // sizeof(bool) and sizeof(char) are written out as the constants 1 and 2.
                    return 1;
                case TypeCode.Char:
                    return 2;
                case TypeCode.SByte:
                    return sizeof(sbyte);
                case TypeCode.Byte:
                    return sizeof(byte);
                case TypeCode.Int16:
                    return sizeof(Int16);
                case TypeCode.UInt16:
                    return sizeof(UInt16);
                case TypeCode.Int32:
                    return sizeof(Int32);
                case TypeCode.UInt32:
                    return sizeof(UInt32);
                case TypeCode.Int64:
                    return sizeof(Int64);
                case TypeCode.UInt64:
                    return sizeof(UInt64);
                case TypeCode.Single:
                    return sizeof(Single);
                case TypeCode.Double:
                    return sizeof(Double);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gets a composition function for a collection. This will support types that implement
        /// IList({T}) with a zero length constructor and <see cref="IBuffer"/> constructors.
        /// </summary>
        /// <typeparam name="TData">The type of data within the collection.</typeparam>
        /// <typeparam name="TCollection">The type of collection to build.</typeparam>
        /// <returns>The function to compose a collection from a given buffer.</returns>
        public static Func<Buffer<TData>, object> GetCollectionComposer<TData, TCollection>()
        {
            Func<Buffer<TData>, object> composer = null;
            // A buffer that is already assignable to the target type is returned directly as its
            // readable form.
            if (typeof(Buffer<TData>).IsAssignableTo<TCollection>())
            {
                composer = b => b.GetReadable();
            }
            else
            {
                // Constructors are tried with the most parameters first, so a one-argument buffer
                // constructor wins over a parameterless one.
                var constructors = from c in ReflectionCompatibility.GetConstructors(typeof(TCollection), Accessibility.Public)
                                   select new { Constructor = c, Parameters = c.GetParameters() } into
                                       ConstructorParameterPair
                                   orderby ConstructorParameterPair.Parameters.Length descending
                                   select ConstructorParameterPair;

                foreach (var constructor in constructors)
                {
                    // A parameterless constructor is only used when the type is an IList of the
                    // element type, so items can be added one by one.
                    if (constructor.Parameters.Length == 0 && typeof(TCollection).IsAssignableTo<IList<TData>>())
                    {
                        composer = b =>
                                    {
                                        var collection = Activator.CreateInstance(typeof(TCollection)).AssertType<IList<TData>>();
                                        collection.AddRange(b);
                                        return collection;
                                    };
                        break;
                    }

                    if (constructor.Parameters.Length == 1 &&
                        constructor.Parameters[0].ParameterType.IsAssignableFrom(typeof(Buffer<TData>)))
                    {
                        composer = b => Activator.CreateInstance(typeof(TCollection), b);
                        break;
                    }
                }
            }

            // Throws when no composer could be found, rather than returning null.
            DalneLix.GuardCondition(
               composer != null,
               "Could not construct an instance of type '{0}'.",
               typeof(TCollection));

            return composer;
        }

        /// <summary>
        /// The default timing.
        /// </summary>
        public static readonly PrecisionWaveformTiming EmptyWaveformDefaultTiming
            = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1), default(PrecisionDateTime));

        /// <summary>
        /// Summarizes the given timing and decompose option into a waveform timing kind.
        /// </summary>
        /// <param name="timing">The timing.</param>
        /// <param name="decomposeOption">The decompose option.</param>
        /// <returns>The summarized waveform timing kind.</returns>
        public static WaveformTimingKind SummarizeTiming(this IWaveformTimingInternal timing, Trait decomposeOption)
        {
            // An explicit request for an index buffer takes priority over any timing that is
            // present.
            var requireIndices = TraitGroup.Contains(decomposeOption, IndexBufferTrait.Instance);
            var hasAbsoluteTiming = TraitGroup.Contains(decomposeOption, NamedValueTrait.AllowRelativeTimingTrait);
            if (requireIndices)
            {
                return WaveformTimingKind.Index;
            }

            // Timestamps win over a sample interval. Precision timing keeps its own precision
            // kind.
            if (timing.HasTimeStamps())
            {
                return (timing is PrecisionWaveformTiming) ? WaveformTimingKind.PrecisionDateTime : WaveformTimingKind.DateTime;
            }

            // A relative timing kind is only used when the option allows it and there is an
            // interval.
            if (hasAbsoluteTiming
                && timing.HasSampleInterval())
            {
                return (timing is PrecisionWaveformTiming) ? WaveformTimingKind.PrecisionTimeSpan : WaveformTimingKind.TimeSpan;
            }

            // Everything else falls back to index-based timing.
            return WaveformTimingKind.Index;
        }

        public static IWaveformTimingInternal ReconstructTiming(this IBuffer indexBuffer)
        {
            // Timing stored whole on the buffer is used as it is, before anything is rebuilt from
            // the samples.
            var timingTrait = NamedValueTrait.GetNamedTrait(indexBuffer.Traits, TraitScope.BufferScope, TimingName);
            if (timingTrait != null)
            {
                return timingTrait.Value.AssertType<IWaveformTimingInternal>();
            }

            if (indexBuffer.DataType == typeof(PrecisionDateTime))
            {
                var typedIndexBuffer = indexBuffer.AssertType<Buffer<PrecisionDateTime>>();
                PrecisionTimeSpan interval;
                if (!GetStandardProperty(typedIndexBuffer.Traits, out interval))
                {
                    // With no interval, the absolute timestamps themselves are used as irregular
                    // timing.
                    return PrecisionWaveformTiming.CreateWithIrregularInterval(typedIndexBuffer.ToArray());
                }

                // An empty buffer has no first sample, so the timing carries only the interval.
                return typedIndexBuffer.Size > 0 ?
                    PrecisionWaveformTiming.CreateWithRegularInterval(interval, typedIndexBuffer[0]) :
                    PrecisionWaveformTiming.CreateWithRegularInterval(interval);
            }

            if (indexBuffer.DataType == typeof(PrecisionTimeSpan))
            {
                var typedIndexBuffer = indexBuffer.AssertType<Buffer<PrecisionTimeSpan>>();
                PrecisionTimeSpan interval;
                if (!GetStandardProperty(typedIndexBuffer.Traits, out interval))
                {
                    // Relative offsets cannot be rebuilt without an interval, so the result is
                    // null.
                    return null;
                }

                return typedIndexBuffer.Size > 0 ?
                    PrecisionWaveformTiming.CreateWithRegularInterval(interval, typedIndexBuffer[0]) :
                    PrecisionWaveformTiming.CreateWithRegularInterval(interval);
            }

            if (indexBuffer.DataType == typeof(DateTime))
            {
                var typedIndexBuffer = indexBuffer.AssertType<Buffer<DateTime>>();
                TimeSpan interval;
                if (!GetStandardProperty(typedIndexBuffer.Traits, out interval))
                {
                    return WaveformTiming.CreateWithIrregularInterval(typedIndexBuffer.ToArray());
                }

                return typedIndexBuffer.Size > 0 ?
                    WaveformTiming.CreateWithRegularInterval(interval, typedIndexBuffer[0]) :
                    WaveformTiming.CreateWithRegularInterval(interval);
            }

            if (indexBuffer.DataType == typeof(TimeSpan))
            {
                var typedIndexBuffer = indexBuffer.AssertType<Buffer<TimeSpan>>();
                TimeSpan interval;
                if (!GetStandardProperty(typedIndexBuffer.Traits, out interval))
                {
                    return null;
                }

                return typedIndexBuffer.Size > 0 ?
                    WaveformTiming.CreateWithRegularInterval(interval, typedIndexBuffer[0]) :
                    WaveformTiming.CreateWithRegularInterval(interval);
            }

            // Other data types carry no timing that can be rebuilt, so null is returned.
            return null;
        }

        /// <summary>
        /// Reads the "Interval" trait as type T. A missing trait, or a value that cannot be
        /// converted, returns false with the default value.
        /// </summary>
        private static bool GetStandardProperty<T>(TraitSet traits, out T propertyValue)
        {
            var intervalTrait = NamedValueTrait.GetNamedTrait(traits, TraitScope.BufferScope, "Interval");
            if (intervalTrait == null)
            {
                propertyValue = default(T);
                return false;
            }

            try
            {
                // NOTE: This is not a true conversion since we're converting from object to a static type
                // instead of a static type to another static type.
                propertyValue = ConversionUtility.ConvertToType<T>(intervalTrait.Value);
                return true;
            }
            catch (FormatException)
            {
                propertyValue = default(T);
                return false;
            }
            catch (OverflowException)
            {
                propertyValue = default(T);
                return false;
            }
        }
    }
}

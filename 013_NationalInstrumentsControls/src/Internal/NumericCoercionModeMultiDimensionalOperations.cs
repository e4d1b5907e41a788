using System;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An implementation of <see cref="INumericCoercionModeOperations{TValue, TOffset}"/> which uses
    /// <see cref="IOpMultiDimensional{T}"/> operations and which is appropriate for any type
    /// coercible to multiple dimensions.
    /// </summary>
    /// <typeparam name="TValue">The value type to coerce.</typeparam>
    /// <typeparam name="TOffset">The type of the coercion offsets or intervals.</typeparam>
    /// <typeparam name="TOperations">The descriptor type for <typeparamref name="TValue"/> and <typeparamref name="TOffset"/>.</typeparam>
    internal sealed class NumericCoercionModeMultiDimensionalOperations<TValue, TOffset, TOperations> : INumericCoercionModeOperations<TValue, TOffset>
        where TOperations : struct,
            IDataTypeDescriptor<TValue>,
            IOpComparison<TValue>,
            IOpComparison<TOffset>,
            IOpNumeric<TValue>,
            IOpNumeric<TOffset>,
            IOpMultiDimensional<TValue>,
            IOpMultiDimensional<TOffset>
    {
        private static readonly TOperations _ops = new TOperations();

        /// <inheritdoc/>
        public TValue DefaultBasis
        {
            // The zero of TValue is the default basis for snapping.
            get { return ValueOps.Zero; }
        }

        /// <inheritdoc/>
        public bool IsValidBasis(TValue basis)
        {
            return MathUtility.IsFinite(_ops, basis);
        }

        /// <inheritdoc/>
        public bool IsValidInterval(TOffset interval)
        {
            // An interval must be finite and strictly positive; zero or a negative interval is
            // rejected.
            return MathUtility.IsFinite(_ops, interval) &&
                _ops.Compare(interval, OffsetOps.Zero) > 0;
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        public TValue CoerceValueToInterval(TValue value, TValue intervalBase, TOffset interval, Range<TValue> range)
        {
            Log.Info(
                LogCategory,
                "Coercing {0} value '{1}' by parts, with interval '{2}' and base '{3}'.",
                typeof(TValue),
                value,
                interval,
                intervalBase);

            // The value, basis, minimum and maximum are decomposed together, so each part buffer
            // holds those four in that order; GetResultDimension reads them at indexes 0 to 3.
            using (var valueDimensions = GetParts(_ops, value, intervalBase, range.Minimum, range.Maximum))
            using (var intervalDimensions = GetParts(_ops, interval))
            {
                var dimensionCount = valueDimensions.Count;

                // Parts are paired by index, so the value and the interval must split into the
                // same number of parts.
                if (dimensionCount != intervalDimensions.Count)
                {
                    DalneLix.GuardCondition(
                        false,
                        LocalizationHelpers.NotLocalized("Cannot perform coercion by parts when {0} value and {1} interval have different part counts {2} and {3}."),
                        typeof(TValue).GetDisplayName(),
                        typeof(TOffset).GetDisplayName(),
                        valueDimensions.Count,
                        intervalDimensions.Count);
                }

                Log.Verbose(LogCategory, "Coercing each of the {0} part{1} of {2} value.", dimensionCount, Log.Plural(dimensionCount, "s"), typeof(TValue));

                // Part buffers are disposed in finally even after compose succeeds, because
                // ComposeResult copies the value out before returning.
                var composedDimensions = new List<IBuffer>(dimensionCount);
                try
                {
                    for (int dimension = 0; dimension < dimensionCount; ++dimension)
                    {
                        var valueDimension = valueDimensions[dimension];
                        var intervalDimension = intervalDimensions[dimension];
                        // Each part may have its own element type, so the generic method is made
                        // per pair of part types at run time.
                        var dimensionResult = _getResultDimensionMaker.Make(valueDimension.DataType, intervalDimension.DataType)(valueDimension, intervalDimension);
                        composedDimensions.Add(dimensionResult);
                    }

                    return ComposeResult(_ops, composedDimensions);
                }
                finally
                {
                    BufferLifetimeOperations.BuffersOnly.DisposeAllBuffers(composedDimensions);
                }
            }
        }

        private static string LogCategory => NumericCoercionMode.IntervalCoercionLogCategory;

        private static IOpNumeric<TValue> ValueOps => _ops;

        private static IOpNumeric<TOffset> OffsetOps => _ops;

        /// <summary>
        /// The double, double call only names the generic method to build; the maker rebinds its
        /// type arguments for each part pair.
        /// </summary>
        private static readonly IGenericMaker<Func<IBuffer, IBuffer, IBuffer>>
            _getResultDimensionMaker = GenericMemberUtility.CreateMethodMaker<IBuffer, IBuffer, IBuffer>(() => GetResultDimension<double, double>(null, null));

        /// <summary>
        /// Break an array of <typeparamref name="T"/> values into its constituent parts according to the <see cref="IOpMultiDimensional{T}"/> interface of <typeparamref name="TOperations"/>.
        /// </summary>
        /// <typeparam name="T">The values' type to decompose.</typeparam>
        /// <param name="ops">The operations instance.</param>
        /// <param name="values">The set of values to decompose.</param>
        /// <returns>A new <see cref="BufferCollection"/> - the caller is responsible for disposing it.</returns>
        private static BufferCollection GetParts<T>(IOpMultiDimensional<T> ops, params T[] values)
        {
            Log.Verbose(LogCategory, "Decomposing {0} values into parts.", typeof(T));
            // The pooled input buffer is disposed after decomposing; the collection returned holds
            // its own buffers and the caller disposes it.
            using (var buffer = BufferPool.Default.GetBuffer<T>(values, Unit.None))
            {
                return new BufferCollection(ops.DecomposeValues(buffer, null));
            }
        }

        /// <summary>
        /// Recombine a set of result dimensions into a single <typeparamref name="TValue"/> value according to the <see cref="IOpMultiDimensional{T}"/> interface of <typeparamref name="TOperations"/>.
        /// </summary>
        /// <param name="ops">The operations instance.</param>
        /// <param name="dimensions">The set of dimensions from which to compose the return value.</param>
        /// <returns>A new <typeparamref name="TValue"/> instance.</returns>
        private static TValue ComposeResult(IOpMultiDimensional<TValue> ops, IList<IBuffer> dimensions)
        {
            Log.Verbose(LogCategory, "Composing {0} result from {1} parts.", typeof(TValue), dimensions.Count);
            using (var result = ops.ComposeValues(dimensions, null))
            {
                // One composed value comes back as a one-element buffer; it is read before the
                // buffer is disposed.
                return result[0];
            }
        }

        /// <summary>
        /// The core of <see cref="CoerceValueToInterval"/>, which performs the coercion in a single dimension.
        /// </summary>
        /// <typeparam name="TValuePart">The part-type of <typeparamref name="TValue"/>.</typeparam>
        /// <typeparam name="TIntervalPart">The part-type of <typeparamref name="TOffset"/>.</typeparam>
        /// <param name="valueDimension">The part of the <typeparamref name="TValue"/> input to coerce.</param>
        /// <param name="intervalDimension">The part of the interval to snap the <paramref name="valueDimension"/> to.</param>
        /// <returns>The coerced dimension (a one-value list).</returns>
        private static IBuffer GetResultDimension<TValuePart, TIntervalPart>(Buffer<TValuePart> valueDimension, Buffer<TIntervalPart> intervalDimension)
        {
            var value = valueDimension[0];
            var intervalBase = valueDimension[1];
            var min = valueDimension[2];
            var max = valueDimension[3];

            var range = new Range<TValuePart>(min, max);

            var interval = intervalDimension[0];
            TValuePart result;

            var dimensionalOperation = NumericCoercionMode.GetNumericCoercionModeOperations<TValuePart, TIntervalPart>();
            // An empty range yields its minimum. An invalid interval for a part leaves that part's
            // value unchanged while the other parts are still snapped.
            if (range.IsEmpty)
            {
                result = min;
            }
            else if (dimensionalOperation.IsValidInterval(interval))
            {
                result = dimensionalOperation.CoerceValueToInterval(value, intervalBase, interval, range);
            }
            else
            {
                result = value;
            }

            // The result is wrapped as a one-value buffer, so it can be composed with the other
            // parts.
            return BufferPool.Default.GetBuffer(new[] { result }, Unit.None);
        }
    }
}

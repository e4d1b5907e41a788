using System;
using System.Runtime.CompilerServices;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Aggregates the methods defined by the numeric coercion mode interface in order to provide value
    /// coercion capabilities to <see cref="Primitives.NumericControl{TValue,TOffset}"/>, regardless
    /// of specific type.
    /// </summary>
    /// <typeparam name="TValue">Type of value being coerced.</typeparam>
    /// <typeparam name="TOffset">
    /// Type of change that may be added to values (Eg. <see cref="DateTime"/> may in change
    /// in its numeric series by a <see cref="TimeSpan"/> offset.)
    /// </typeparam>
    /// <typeparam name="TOperations">
    /// Type that provides supporting numeric operations to the
    /// <see cref="Primitives.NumericControl{TValue,TOffset}"/>.
    /// </typeparam>
    internal sealed class NumericCoercionModeOperations<TValue, TOffset, TOperations> :
        INumericCoercionModeOperations<TValue, TOffset>
        where TOperations : struct,
            IDataTypeDescriptor<TValue>,
            IOpComparison<TValue>,
            IOpComparison<TOffset>,
            IOpNumeric<TValue>,
            IOpNumeric<TOffset>,
            IOpAddition<TValue, TOffset>,
            IOpAddition<TOffset, TOffset>,
            IOpSubtraction<TValue, TOffset>,
            IOpSubtraction<TOffset, TOffset>,
            IOpMultiplication<TValue, TOffset>,
            IOpDivision<TValue, TOffset>,
            IOpScalarMultiplication<TOffset>
    {
        /// <summary>
        /// The operations struct holds no state, so one shared default instance serves every call
        /// for this closed generic type.
        /// </summary>
        private static readonly TOperations _ops = new TOperations();
        private static readonly TValue _zeroValue = ((IOpNumeric<TValue>)_ops).Zero;
        private static readonly TOffset _zeroOffset = ((IOpNumeric<TOffset>)_ops).Zero;
        private static readonly TOffset _oneOffset = ((IOpNumeric<TOffset>)_ops).One;

        private static string LogCategory => Controls.NumericCoercionMode.IntervalCoercionLogCategory;

        #region INumericCoercionModeOperations implementation

        public TValue DefaultBasis => _zeroValue;

        public bool IsValidBasis(TValue basis) => MathUtility.IsFinite(_ops, basis);

        /// <summary>
        /// Zero and negative intervals are rejected because the coercion divides by the interval
        /// and takes a modulus with it.
        /// </summary>
        public bool IsValidInterval(TOffset interval) =>
            MathUtility.IsFinite(_ops, interval) && _ops.Compare(interval, _zeroOffset) > 0;

        /// <summary>
        /// Coerces the specified value to the current numeric values interval defined by the given interval,
        /// intervalBase and range.
        /// </summary>
        public TValue CoerceValueToInterval(TValue value, TValue intervalBase, TOffset interval, Range<TValue> range)
        {
            TValue minimum = range.Minimum;
            TValue maximum = range.Maximum;
            // The base is reduced into [0, interval) so that snapping depends only on where the
            // base falls within one interval, not on how far away it is.
            TOffset normalizedBase = MathUtility.PositiveModulus(_ops, intervalBase, interval);

            Log.Info(LogCategory, "Coercing {0} value '{1}' with interval '{2}' and base '{3}'.", typeof(TValue), value, interval, normalizedBase);

            TOffset valueOverflow;
            // If subtracting the base wraps around below the type's range, the value is pushed
            // back up by one interval and the overflow is reported so the quotient can be
            // corrected afterwards.
            TValue adjustedValue = GetBasisAdjustedValue(value, normalizedBase, interval, out valueOverflow);

            TOffset quotientOffset;
            // The quotient is taken on the adjusted value; any overflow reported above is carried
            // on in quotientOffset.
            TValue intervalQuotient = GetAdjustedQuotient(adjustedValue, interval, valueOverflow, out quotientOffset);

            TOffset remainder = MathUtility.PositiveModulus(_ops, adjustedValue, interval);
            // The rounding offset is 0 or 1 from the remainder, adjusted by the overflow
            // correction and by a further step for negative values that do not divide evenly.
            TOffset actualOffset = GetAdjustedOffset(interval, remainder, adjustedValue, quotientOffset);

            TValue quotient = _ops.Add(intervalQuotient, actualOffset);
            // The range bounds are shifted by the same base so their quotients can be compared
            // with the value's quotient.
            TValue clippingMinimum =
                GetBasisAdjustedValue(minimum, normalizedBase, interval);
            TValue clippingMaximum =
                GetBasisAdjustedValue(maximum, normalizedBase, interval);
            TValue minimumQuotient =
                MathUtility.TruncatedDivide(_ops, clippingMinimum, interval);
            TValue maximumQuotient =
                MathUtility.TruncatedDivide(_ops, clippingMaximum, interval);
            // The quotient is clipped rather than the final value, so the result always stays a
            // multiple of the interval from the base.
            TValue clippedQuotient = Clip(minimumQuotient, maximumQuotient, quotient);

            // The result is rebuilt as quotient * interval + base, so it always lies on the
            // base/interval grid.
            return _ops.Add(_ops.Multiply(clippedQuotient, interval), normalizedBase);
        }

        #endregion INumericCoercionModeOperations implementation

        /// <summary>
        /// Moves a value's equivalence class representative back to a base dependent range
        /// by subtracting an offset (both belonging to the same order abelian group).
        /// If the value is greater than the offset, a second value is also returned along with the new
        /// adjusted value. This is because when a subtracting two values, if the base is greater
        /// than the actual value, the result should be negative equal to the remainder of the difference of
        /// the "actual" value and the "expected" value (i.e. the closest value to the resulting value that could
        /// be expressed (interval intact) starting with the intervalBase). So for instance, if the value is
        /// 1 and the offset is 11, if modular = 4 and offset = 0, the result should be -2.
        /// Upon finding that a value could not be expressed in this way, the value is adjusted by
        /// an interval distance and returned along with overflow quotientOffset.
        /// </summary>
        private static TValue GetBasisAdjustedValue(TValue value, TOffset basis, TOffset interval, out TOffset quotientOffset)
        {
            TValue adjustedValue = _ops.Subtract(value, basis);
            // Subtracting a non-negative base can only give a larger result if the subtraction
            // wrapped around.
            if (_ops.Compare(adjustedValue, value) > 0)
            {
                adjustedValue = _ops.Add(adjustedValue, interval);
                quotientOffset = _oneOffset;
            }
            else
            {
                quotientOffset = _zeroOffset;
            }

            return adjustedValue;
        }

        /// <summary>
        /// Moves a value's equivalence class representative back to a base dependent range
        /// by subtracting an offset (both belonging to the same order abelian group).
        /// If the value is greater than the offset, the new value is adjusted by one
        /// interval distance since an underflow occurred. This is because when a subtracting
        /// two values, if the base is greater than the actual value, the result should be
        /// negative equal to the remainder of the difference of the "actual" value and
        /// the "expected" value (i.e. the closest value to the resulting value that could be
        /// expressed (interval intact) starting with the intervalBase). So for instance, if the
        /// value is 1 and the offset is 11, if modular = 4 and offset = 0, the result should be -2.
        /// Upon finding that a value could not be expressed in this way, the value is adjusted by
        /// an interval distance.
        /// </summary>
        private static TValue GetBasisAdjustedValue(TValue value, TOffset basis, TOffset interval)
        {
            TOffset quotientOffset;
            return GetBasisAdjustedValue(value, basis, interval, out quotientOffset);
        }

        /// <summary>
        /// Computes equivalence class quotient of the value. If an overflow occurs as determined by
        /// the value's adjusted quotient being greater than the equivalence class quotient of the value,
        /// the adjusted quotient is moved down an interval and a value of zero is returned instead.
        /// </summary>
        private static TValue GetAdjustedQuotient(TValue adjustedValue, TOffset interval, TOffset quotientOffset, out TOffset overflowOffset)
        {
            TValue actualValue = MathUtility.TruncatedDivide(_ops, adjustedValue, interval);
            TValue overflowValue = _ops.Subtract(actualValue, quotientOffset);
            // Subtracting the overflow offset can only give a larger quotient if it wrapped
            // around; in that case the unadjusted quotient is kept and the correction is handed
            // back as an offset.
            if (_ops.Compare(overflowValue, actualValue) > 0)
            {
                overflowValue = actualValue;
                overflowOffset = _oneOffset;
            }
            else
            {
                overflowOffset = _zeroOffset;
            }

            return overflowValue;
        }

        /// <summary>
        /// Determines the correct offset to add to an equivalence class quotient to provide the proper
        /// coerced value. The rule is that the remainder of the equivalence class of a value is always less than
        /// the interval. If an interval has an odd numeric radix distance, then the value whose remainder
        /// is strictly greater than half an interval than  belongs to the higher adjacent interval. If it is less
        /// than half an interval, it belongs to the lower adjacent interval. Whether the interval has an odd or
        /// even radix distance, a remainder equivalent to an actual half interval always belongs to the higher
        /// adjacent interval. For instance, 11 with a modulus of 2 would be coerced to 12 since it is 1 more than
        /// the half-interval 10. For an odd interval radix distance like one, the value (1.5) has no visual
        /// difference from the lower adjacent interval equivalence class representative (1) or the higher adjacent
        /// (2).
        /// </summary>
        private static TOffset GetOffset(TOffset interval, TOffset remainder)
        {
            TOffset halfInterval = _ops.Multiply(interval, 0.5);
            // If halving rounds the interval to zero (for example an integer interval of 1), the
            // remainder is compared as 2 * remainder >= interval instead. A remainder of exactly
            // half an interval always rounds up.
            bool isAdjacentToHighInterval = _ops.Compare(halfInterval, _zeroOffset) == 0
                ? _ops.Compare(_ops.Multiply(remainder, 2), interval) >= 0
                : _ops.Compare(remainder, halfInterval) >= 0;

            if (!isAdjacentToHighInterval)
            {
                return _zeroOffset;
            }

            return _oneOffset;
        }

        /// <summary>
        /// This is a necessary step depending on the side effects of the call to
        /// <see cref="GetBasisAdjustedValue(TValue, TOffset, TOffset, out TOffset)"/> when
        /// <see cref="GetAdjustedQuotient(TValue, TOffset, TOffset, out TOffset)"/> has returned a quotient offset. Since
        /// the "modular" range of adjusted values was decreased by an interval value, the base offset for determining
        /// the correct quotient value needs to be linearly decreased as well. Using numbers as an example, if a value
        /// is sufficiently negative and adjusted back down to a base-dependent range, the following inputs and
        /// outputs will be expected:
        /// Inputs:
        /// -5 Value
        /// 3 Interval
        /// 2 Base
        /// 5 Adjusted modular
        /// Outputs:
        /// 1 Adjusted remainder
        /// -1 Adjusted quotient
        /// 0 Offset
        /// 
        /// The offset needs to be -1 because the "finite" range of adjusted values is shifted down to
        /// [(2 - 3), (2)) = [-1, 2). Because the remainder (1) is greater than half the interval (3.0),
        /// it shifts the offset up by one to provide a final value of 0. The final result (second output)
        /// of (-1 * 3 + 0 = -3) is then added to this offset making the result (-3 + 0 = -3). Without
        /// shifting the underlying modular range down by 3, the result would be (2 + 0 = 2), which is
        /// outside of the coercion range.
        /// </summary>
        private static TOffset GetAdjustedOffset(TOffset interval, TOffset remainder, TValue value, TOffset overflowOffset)
        {
            TOffset actualOffset = GetOffset(interval, remainder);
            TOffset adjustedOffset = _ops.Subtract(actualOffset, overflowOffset);
            // Despite its name, this flag is true for zero and positive values.
            bool isNegativeOrZeroValue = _ops.Compare(value, _zeroValue) >= 0;

            // A negative value with a non-zero remainder gets one less step, because truncated
            // division rounds toward zero and not down.
            return !(_ops.Compare(remainder, _zeroOffset) == 0 | isNegativeOrZeroValue)
                ? _ops.Subtract(adjustedOffset, _oneOffset)
                : adjustedOffset;
        }

        /// <summary>
        /// Error value coerced by this algorithm can find itself outside the bounds of the minimum and maximum in
        /// situations where the minimum and maximum are relatively close, but sufficiently far away for their quotients
        /// (with respect to the interval) to differ. In order to guard against this, the value needs to be clipped at
        /// the end of the computation. Additionally, this clipping is necessary because since a coerced value belongs
        /// to a equivalence class having the minimum and maximum as members, while potentially outside the set of
        /// numbers defined by [min, max], it must be adjusted to be within.
        /// </summary>
        private static TValue Clip(TValue minimumQuotient, TValue maximumQuotient, TValue value)
        {
            // When both bounds share a quotient only one grid point is available, so it is
            // returned directly. This also avoids building a range with equal ends.
            return _ops.Compare(minimumQuotient, maximumQuotient) == 0
                ? minimumQuotient
                : new Range<TValue>(minimumQuotient, maximumQuotient, _ops).Clip(value);
        }
    }
}

using System;
using NationalInstruments.DataInfrastructure.Descriptors;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Aggregates the methods defined by the numeric control interface in order to provide the necessary
    /// supporting numeric operations to <see cref="Primitives.NumericControl{TValue,TOffset}"/>, regardless
    /// of specific type.
    /// </summary>
    /// <typeparam name="TValue">Type of value being operated upon.</typeparam>
    /// <typeparam name="TOffset">
    /// Type of change that may be added to values (Eg. <see cref="DateTime"/> may in change
    /// in its numeric series by a <see cref="TimeSpan"/> offset.)
    /// </typeparam>
    /// <typeparam name="TOperations">
    /// Type that provides supporting numeric operations to the
    /// <see cref="Primitives.NumericControl{TValue,TOffset}"/>.
    /// </typeparam>
    internal sealed class NumericControlOperations<TValue, TOffset, TOperations> : INumericControlOperations<TValue, TOffset>
        where TOperations : struct,
            IDataTypeDescriptor<TValue>,
            IOpComparison<TValue>,
            IOpNumeric<TValue>,
            IOpComparison<TOffset>,
            IOpNumeric<TOffset>,
            IOpSubtraction<TValue, TOffset>,
            IOpAddition<TValue, TOffset>
    {
        private static readonly TOperations _ops = new TOperations();
        /// <summary>
        /// These casts give null when the operations type lacks scalar multiplication or sign
        /// support. Callers must handle the null and fall back.
        /// </summary>
        private static readonly IOpScalarMultiplication<TOffset> _opScalarMultiplication = _ops as IOpScalarMultiplication<TOffset>;
        private static readonly IOpSigned<TOffset> _opOffsetSigned = _ops as IOpSigned<TOffset>;
        private static readonly TValue _zeroValue = ((IOpNumeric<TValue>)_ops).Zero;
        private static readonly TOffset _oneOffset = ((IOpNumeric<TOffset>)_ops).One;

        #region INumericControlOperations<TValue,TOffset> implementation

        public TValue DefaultValue => _zeroValue;
        public TOffset DefaultInterval => _oneOffset;

        /// <summary>
        /// Increments a value by a given offset.
        /// </summary>
        public TValue Increment(TValue value, TOffset increment)
        {
            // The result is kept at no less than the original value, so an overflowing add cannot
            // move the value backward. Decrement mirrors this.
            return MathUtility.Max(_ops, _ops.Add(value, increment), value);
        }

        /// <summary>
        /// Decrements a value by a given offset.
        /// </summary>
        public TValue Decrement(TValue value, TOffset increment)
        {
            return MathUtility.Min(_ops, _ops.Subtract(value, increment), value);
        }

        /// <summary>
        /// Compares two values for equality, greater than or less than.
        ///</summary>
        /// <remarks>
        /// This value will be less than 0 if the left item is less than the right;
        /// 0 if they are equivalent; and greater than 0 if the left item is greater than the right.
        /// </remarks>
        public int Compare(TValue left, TValue right) => _ops.Compare(left, right);

        /// <summary>
        /// Compares two offset values for equality, greater than or less than.
        /// </summary>
        /// <remarks>
        /// This value will be less than 0 if the left item is less than the right;
        /// 0 if they are equivalent; and greater than 0 if the left item is greater than the right.
        /// </remarks>
        public int Compare(TOffset left, TOffset right) => _ops.Compare(left, right);

        /// <summary>
        /// Computes the signed difference between two values.
        /// </summary>
        public TOffset Difference(TValue left, TValue right) => _ops.Difference(left, right);

        /// <summary>
        /// Returns the absolute value of an offset.
        /// </summary>
        /// <param name="value">The input value.</param>
        /// <returns>The absolute value.</returns>
        public TOffset AbsoluteValue(TOffset value)
        {
            // For unsigned offsets, the value is already its own absolute value.
            return _opOffsetSigned == null ? value : _opOffsetSigned.AbsoluteValue(value);
        }

        /// <summary>
        /// Increments a value by a given offset a number of times specified by the given multiple.
        /// </summary>
        public TValue MultipleIncrement(TValue value, TOffset increment, int multiple)
        {
            int absoluteMultiple = Math.Abs(multiple);
            // Zero and negative multiples use Decrement. A multiple of zero returns the value
            // unchanged below.
            Func<TValue, TOffset, TValue> updateValue = multiple > 0 ? new Func<TValue, TOffset, TValue>(Increment) : Decrement;

            TValue incrementedValue;
            if (absoluteMultiple <= 1)
            {
                incrementedValue = multiple == 0 ? value : updateValue(value, increment);
            }
            else if (!DirectMultipleIncrement(value, increment, multiple, updateValue, out incrementedValue))
            {
                incrementedValue = StepwiseMultipleIncrement(value, increment, absoluteMultiple, updateValue);
            }

            return incrementedValue;
        }

        #endregion INumericControlOperations<TValue,TOffset> implementation

        [Conditional("DEBUG")]
        private static void DebugGreaterThanZero(TOffset increment)
        {
            Debug.Assert(_ops.Compare(increment, ((IOpNumeric<TOffset>)_ops).Zero) > 0, "increment must be greater than zero.");
        }

        private static bool DirectMultipleIncrement(TValue value, TOffset increment, int multiple, Func<TValue, TOffset, TValue> updateValue, out TValue incrementedValue)
        {
            bool success;
            if (_opScalarMultiplication != null)
            {
                TOffset scaledIncrement;
                // The increment is scaled once instead of stepping |multiple| times. Success also
                // requires that the value actually moved in the sign's direction; a failed or
                // clipped multiply therefore falls back to stepping.
                ConversionResult conversionResult =
                    _opScalarMultiplication.TryMultiply(increment, Math.Abs(multiple), out scaledIncrement);

                incrementedValue = updateValue(value, scaledIncrement);

                // NOTE: the conversion result might fail, resulting in zero. Zero will be treated
                // as a valid sign, so the success must be marked as "non-zero" so the stepwise method is leveraged.
                success = conversionResult == ConversionResult.Success &&
                          _ops.Compare(incrementedValue, value) == Math.Sign(multiple);
            }
            else
            {
                success = false;
                incrementedValue = value;
            }

            return success;
        }

        private static TValue StepwiseMultipleIncrement(TValue value, TOffset increment, int absoluteMultiple, Func<TValue, TOffset, TValue> updateValue)
        {
            TValue incrementedValue = value;
            for (int i = 0; i < absoluteMultiple; ++i)
            {
                TValue incrementedStepValue = updateValue(incrementedValue, increment);
                // If a step leaves the value unchanged, it has been clipped at the type's limit,
                // so further steps would change nothing.
                if (_ops.Compare(incrementedStepValue, incrementedValue) == 0)
                {
                    break; // Value is clipped.
                }

                incrementedValue = incrementedStepValue;
            }

            return incrementedValue;
        }
    }
}

// Written new: declared nowhere in the tree; DigitPicker makes it through GenericMemberUtility for its value type
// (typeof(DigitPickerOperations<,,,,>) with the value and offset types given, the descriptors inferred).
using System;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The arithmetic a digit picker does on its value without knowing its type.
    /// </summary>
    internal interface IDigitPickerOperations<TData>
    {
        /// <summary>Gets the zero of the type.</summary>
        TData Zero { get; }

        /// <summary>
        /// Steps one digit of a value: adds (or subtracts) 10 to the power of the digit's magnitude (0 the ones digit,
        /// 1 the tens, -1 the tenths). A step that the type can't hold, as a tenth of an integer, leaves the value as it
        /// is; a step past the type's limits wraps as the type's own arithmetic does.
        /// </summary>
        TData CalculateDigitOffset(int magnitude, TData value, bool increment);
    }

    /// <summary>
    /// <see cref="IDigitPickerOperations{TData}"/> on the value's and offset's descriptors; the digit's step, 10 to its
    /// magnitude, is worked out on the double descriptor.
    /// </summary>
    internal sealed class DigitPickerOperations<TValue, TOffset, TValueOperations, TOffsetOperations, TDoubleOperations> : IDigitPickerOperations<TValue>
        where TValueOperations : struct, IOpNumeric<TValue>, IOpAddition<TValue, TOffset>, IOpSubtraction<TValue, TOffset>
        where TOffsetOperations : struct, IOpNumeric<TOffset>, IOpScalarMultiplication<TOffset>
        where TDoubleOperations : struct, IOpPower<double, double>
    {
        private static readonly TValueOperations _valueOps = new TValueOperations();
        private static readonly TOffsetOperations _offsetOps = new TOffsetOperations();
        private static readonly TDoubleOperations _doubleOps = new TDoubleOperations();

        public TValue Zero => _valueOps.Zero;

        public TValue CalculateDigitOffset(int magnitude, TValue value, bool increment)
        {
            double scale = _doubleOps.Power(_doubleOps.Base10, magnitude);
            TOffset step;
            if (_offsetOps.TryMultiply(_offsetOps.One, scale, out step) != ConversionResult.Success
                || Equals(step, _offsetOps.Zero))
            {
                return value;
            }

            return increment ? _valueOps.Add(value, step) : _valueOps.Subtract(value, step);
        }
    }
}

/*
 * Answers type questions and steps a value by one, using a single shared default instance of the
 * TOperations struct for comparison, addition or subtraction of an offset, and the offset's One.
 * The composite, continuous and signed flags come from testing which extra operation interfaces
 * that instance implements.
 */
using System;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    internal class NumericTextBaseOperations<TValue, TOffset, TOperations> : 
        INumericTextBaseOperations<TValue>
        where TOperations : struct, 
        IDataTypeDescriptor<TValue>,
        IOpComparison<TValue>,
        IOpAddition<TValue, TOffset>,
        IOpSubtraction<TValue, TOffset>,
        IOpNumeric<TValue>,
        IOpNumeric<TOffset>
    {
        private static readonly TOperations _ops = Activator.CreateInstance<TOperations>();
        private static IOpNumeric<TValue> ValueOps => (IOpNumeric<TValue>)_ops;

        private static IOpNumeric<TOffset> OffsetOps => (IOpNumeric<TOffset>)_ops;

        public bool IsCompositeDataType => _ops is IOpMultiDimensional<TValue>;

        public bool IsContinuousDataType => _ops is IOpContinuous<TValue>;

        public bool IsSignedDataType => _ops is IOpSigned<TValue>;

        public TValue TryOffsetByOne(TValue value, bool addOffset)
        {
            // Taking the Max after adding, or the Min after subtracting, returns the original
            // value whenever the stepped result lands on the wrong side of it.
            var valuePlusOne = (addOffset) ? MathUtility.Max(((IOpComparison<TValue>)_ops), _ops.Add(value, OffsetOps.One), value) :
                                             MathUtility.Min(((IOpComparison<TValue>)_ops), _ops.Subtract(value, OffsetOps.One), value);
            return valuePlusOne;
        }
    }
}

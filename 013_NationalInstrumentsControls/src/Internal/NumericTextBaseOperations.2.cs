/*
 * Supplies numeric text operations for one data type through a shared descriptor struct: a default
 * range and a guarded step of one. The constructor builds the default range from the type's bounds
 * and widens them to infinity when the type offers it. OffsetByOneIfSupported adds or subtracts
 * one and keeps the input when the result lands on the wrong side of it.
 */
using System;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class NumericTextBaseOperations<TData, TOperations> : INumericTextBaseOperations<TData>
        where TOperations : struct,
            IDataTypeDescriptor<TData>,
            IOpBounded<TData>,
            IOpComparison<TData>,
            IOpAddition<TData, TData>,
            IOpSubtraction<TData, TData>,
            IOpNumeric<TData>
    {
        /// <summary>
        /// One default instance serves every call and supplies all bounds and arithmetic used here.
        /// </summary>
        private static readonly TOperations s_operations = new TOperations();
        private readonly Range<TData> m_defaultRange;

        public NumericTextBaseOperations()
        {
            var min = s_operations.MinValue;
            var max = s_operations.MaxValue;

            // Check if the data type has an Infinity property
            if (s_operations is IOpInfinity<TData> ops)
            {
                // Make sure our min/max values are correct if the data type has an infininty property
                max = ops.Infinity;

                // The lower bound becomes negated infinity only when the type is also signed;
                // otherwise it stays at MinValue.
                if (s_operations is IOpSigned<TData> opSigned)
                {
                    min = opSigned.Negate(max);
                }
            }

            m_defaultRange = new Range<TData>(min, max, s_operations);
        }

        public Range<TData> DefaultRange
        {
            get { return m_defaultRange; }
        }

        public bool IsContinuousDataType
        {
            get { return s_operations is IOpContinuous<TData>; }
        }

        public TData OffsetByOneIfSupported(TData value, bool addOffset)
        {
            TData incrementedValue;
            if (addOffset)
            {
                incrementedValue = s_operations.Add(value, s_operations.One);
                // If the sum compares below the input, as when an addition wraps at the top of its
                // type, the input is kept instead.
                var invalid = s_operations.Compare(incrementedValue, value) < 0;

                if (invalid)
                {
                    incrementedValue = value;
                }
            }
            else
            {
                incrementedValue = s_operations.Subtract(value, s_operations.One);
                // Likewise, a difference above the input is rejected, so the value stays at its
                // lower bound.
                var invalid = s_operations.Compare(incrementedValue, value) > 0;

                if (invalid)
                {
                    incrementedValue = value;
                }
            }

            return incrementedValue;
        }
    }
}

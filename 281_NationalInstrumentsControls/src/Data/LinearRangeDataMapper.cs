using System;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Maps a range of values linearly to the relative coordinates 0 to 1.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    /// <typeparam name="THelper">The type of the difference of two values (the offset type).</typeparam>
    /// <typeparam name="TOperations">The descriptor with the arithmetic of the data.</typeparam>
    public sealed class LinearRangeDataMapper<TData, THelper, TOperations> : RangeDataMapper<TData, TOperations>, ILinearDataMapper
        where TOperations : struct, IDataTypeDescriptor<TData>, IOpComparison<TData>, IOpNumeric<TData>, IOpAddition<TData, THelper>,
            IOpSubtraction<TData, THelper>, IOpScalarMultiplication<TData>, IOpScalarMultiplication<THelper>, IOpRatio<THelper>
    {
        /// <inheritdoc />
        protected override IRangeDataMapperCalculator<TData> CreateMapperCalculator(Range<TData> range, bool isInverted, object additionalCalculatorState)
        {
            return new Calculator(range, isInverted);
        }

        /// <inheritdoc />
        protected override bool TryMapInterval(object interval, out double relativeInterval)
        {
            return TryMapInterval<THelper>(interval, Ops, out relativeInterval);
        }

        private sealed class Calculator : IRangeDataMapperCalculator<TData>
        {
            private readonly TData _minimum;
            private readonly THelper _span;
            private readonly bool _isInverted;

            public Calculator(Range<TData> range, bool isInverted)
            {
                _minimum = range.Minimum;
                _span = Ops.Difference(range.Maximum, range.Minimum);
                _isInverted = isInverted;
            }

            public double Map(TData value)
            {
                if (!Ops.IsDefined(value))
                {
                    return double.NaN;
                }

                // The distance from the minimum as a fraction of the span: on [0,10], 2.5 maps to 0.25.
                double relative = ((IOpRatio<THelper>)Ops).Ratio(Ops.Difference(value, _minimum), _span);
                return _isInverted ? 1.0 - relative : relative;
            }

            public bool TryInverseMap(double relativeValue, out TData value)
            {
                if (double.IsNaN(relativeValue) || double.IsInfinity(relativeValue))
                {
                    value = default(TData);
                    return false;
                }

                double fraction = _isInverted ? 1.0 - relativeValue : relativeValue;
                THelper offset;
                if (((IOpScalarMultiplication<THelper>)Ops).TryMultiply(_span, fraction, out offset) > ConversionResult.LossOfPrecision)
                {
                    value = default(TData);
                    return false;
                }

                value = Ops.Add(_minimum, offset);
                return Ops.IsDefined(value);
            }
        }
    }
}

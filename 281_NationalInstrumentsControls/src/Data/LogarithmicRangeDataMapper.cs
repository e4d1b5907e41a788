using System;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Maps a range of positive values to the relative coordinates 0 to 1 by the logarithm of the values.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    /// <typeparam name="TOperations">The descriptor with the arithmetic of the data.</typeparam>
    public sealed class LogarithmicRangeDataMapper<TData, TOperations> : RangeDataMapper<TData, TOperations>, ILogarithmicRangeDataMapper<TData, double>
        where TOperations : struct, IDataTypeDescriptor<TData>, IOpComparison<TData>, IOpNumeric<TData>, IOpPower<TData, double>, IOpScalarMultiplication<TData>
    {
        /// <summary>Initializes a new instance of the <see cref="LogarithmicRangeDataMapper{TData, TOperations}"/> class.</summary>
        /// <param name="logarithmBase">The logarithm base.</param>
        public LogarithmicRangeDataMapper(double logarithmBase)
        {
            LogarithmBase = logarithmBase;
            // The default range of the type may start at or below zero, which no logarithm maps.
            Range = CoerceRange(Range);
        }

        /// <inheritdoc />
        public double LogarithmBase { get; }

        /// <summary>The base in force: the base mapper's constructor asks for a valid range before <see cref="LogarithmBase"/> is set.</summary>
        private double EffectiveBase => LogarithmBase > 1 ? LogarithmBase : 10;

        /// <inheritdoc />
        protected override object AdditionalCalculatorState => LogarithmBase;

        /// <inheritdoc />
        protected override bool CanAcceptRangeCore(Range<TData> range)
        {
            return base.CanAcceptRangeCore(range) && Ops.Compare(range.Minimum, Ops.Zero) > 0;
        }

        /// <inheritdoc />
        protected override Range<TData> GetValidRange(Range<TData> range)
        {
            // A range that reaches zero or below keeps its maximum when that is positive, and starts a decade
            // below it; otherwise it becomes one decade from 1 to the base.
            TData minimum = Ops.Power(EffectiveBase, 0);
            TData maximum = Ops.Power(EffectiveBase, 1);
            if (Ops.IsDefined(range.Maximum) && !Ops.IsInfinite(range.Maximum) && Ops.Compare(range.Maximum, Ops.Zero) > 0)
            {
                maximum = range.Maximum;
                minimum = Ops.IsDefined(range.Minimum) && !Ops.IsInfinite(range.Minimum) && Ops.Compare(range.Minimum, Ops.Zero) > 0
                    ? range.Minimum
                    : Ops.Multiply(maximum, 1.0 / EffectiveBase);
            }

            var result = new Range<TData>(minimum, maximum, Ops);
            return base.CanAcceptRangeCore(result) ? result : new Range<TData>(Ops.Power(EffectiveBase, 0), Ops.Power(EffectiveBase, 1), Ops);
        }

        /// <inheritdoc />
        protected override IRangeDataMapperCalculator<TData> CreateMapperCalculator(Range<TData> range, bool isInverted, object additionalCalculatorState)
        {
            return new Calculator(range, isInverted, (double)additionalCalculatorState);
        }

        /// <inheritdoc />
        protected override bool TryMapInterval(object interval, out double relativeInterval)
        {
            // An interval has no fixed size on a logarithmic scale.
            relativeInterval = double.NaN;
            return false;
        }

        private sealed class Calculator : IRangeDataMapperCalculator<TData>
        {
            private readonly double _logBase;
            private readonly double _logMinimum;
            private readonly double _logSpan;
            private readonly bool _isInverted;

            public Calculator(Range<TData> range, bool isInverted, double logBase)
            {
                _logBase = logBase;
                _logMinimum = Ops.Logarithm(logBase, range.Minimum);
                _logSpan = Ops.Logarithm(logBase, range.Maximum) - _logMinimum;
                _isInverted = isInverted;
            }

            public double Map(TData value)
            {
                if (!Ops.IsDefined(value) || Ops.Compare(value, Ops.Zero) <= 0)
                {
                    return double.NaN;
                }

                // On [1,100] base 10, 10 maps to 0.5.
                double relative = (Ops.Logarithm(_logBase, value) - _logMinimum) / _logSpan;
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
                value = Ops.Power(_logBase, _logMinimum + (fraction * _logSpan));
                return Ops.IsDefined(value);
            }
        }
    }
}

using System;
using System.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Coercion of a numeric control's value by its coercion mode: the grid of base plus whole intervals, kept inside the
    /// control's actual range, for doubles and integers, and the step that the arrow keys take.
    /// </summary>
    public class NumericCoercionTests
    {
        /// <summary>What a numeric text box hands its coercion mode: its actual range and interval.</summary>
        private sealed class Context<T> : INumericControl<T, T>
        {
            public Context(T minimum, T maximum, T interval)
            {
                ActualRange = Range.Create(minimum, maximum);
                Interval = interval;
            }

            public T Value { get; set; }
            public T CoercedValue => Value;
            public Range<T> ActualRange { get; }
            public T Interval { get; set; }
            public event EventHandler<ValueChangingEventArgs<T>> ValueChanging { add { } remove { } }
            public event EventHandler<ValueChangedEventArgs<T>> ValueChanged { add { } remove { } }
        }

        [Fact]
        public void AValueSnapsToTheNearestIntervalCountedFromTheMinimumAndStaysInTheRange()
        {
            var mode = NumericCoercionMode.ToIntervalFromMinimum;
            var box = new Context<double>(0.25, 10, 0.5);

            Assert.Equal(1.25, mode.CoerceValue(box, 1.3));
            // Exactly half an interval away rounds up.
            Assert.Equal(1.75, mode.CoerceValue(box, 1.5));
            // Outside the range the value takes the last grid point inside it.
            Assert.Equal(9.75, mode.CoerceValue(box, 12.0));
            Assert.Equal(0.25, mode.CoerceValue(box, -3.0));
            Assert.Equal(1.3, NumericCoercionMode.None.CoerceValue(box, 1.3));
        }

        [Fact]
        public void AnUnboundedMinimumCountsTheIntervalsFromZero()
        {
            var box = new Context<double>(double.NegativeInfinity, double.PositiveInfinity, 0.5);
            Assert.Equal(-2.5, NumericCoercionMode.ToIntervalFromMinimum.CoerceValue(box, -2.6));
        }

        [Fact]
        public void ABaseGivenAsTextIsConvertedToTheValueTypeAndNegativeValuesRoundToTheNearestGridPoint()
        {
            var mode = NumericCoercionMode.CreateToIntervalFromBaseMode("1");
            var box = new Context<int>(-100, 100, 5);

            // The grid is ... -9, -4, 1, 6 ...
            Assert.Equal(-9, mode.CoerceValue(box, -8));
            Assert.Equal(-4, mode.CoerceValue(box, -5));
            Assert.Equal(6, mode.CoerceValue(box, 5));
            Assert.Equal(96, mode.CoerceValue(box, 100));
        }

        [Fact]
        public void AStepIsTakenBeforeCoercingSoAnOffGridValueLandsOnTheGrid()
        {
            var box = new Context<double>(0, 100, 1);
            Assert.Equal(3.0, NumericCoercionMode.ToIntervalFromMinimum.GetMultipleIncrementValue(box, 2.3, 1));
            Assert.Equal(0.0, NumericCoercionMode.ToIntervalFromMinimum.GetMultipleIncrementValue(box, 2.3, -3));
        }

        [Fact]
        public void TheModesAreReadFromMarkupByName()
        {
            var converter = TypeDescriptor.GetConverter(typeof(NumericCoercionMode));
            Assert.Same(NumericCoercionMode.ToIntervalFromMinimum, converter.ConvertFromInvariantString("ToIntervalFromMinimum"));
            Assert.Same(NumericCoercionMode.None, converter.ConvertFromInvariantString("none"));
            Assert.ThrowsAny<Exception>(() => converter.ConvertFromInvariantString("ToNowhere"));
        }
    }
}

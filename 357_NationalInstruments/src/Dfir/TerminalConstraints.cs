using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// What is known of the data on a terminal before the graph runs (its value, the range of its values, the sizes of
    /// its array), as an <see cref="ITerminalConstraintProvider"/> hands it out.
    /// </summary>
    public interface IConstraint
    {
    }

    /// <summary>
    /// What is known of a terminal's value.
    /// </summary>
    public interface IValueConstraint : IConstraint
    {
        /// <summary>Gets whether the value is known exactly.</summary>
        bool ValueIsKnown { get; }

        /// <summary>Gets the value when it is known; null otherwise.</summary>
        object Value { get; }
    }

    /// <summary>
    /// What is known of the sizes of a terminal's array.
    /// </summary>
    public interface IArraySizeConstraint : IConstraint
    {
        /// <summary>Gets the size of each dimension.</summary>
        ReadOnlyCollection<long> ArraySizes { get; }
    }

    /// <summary>
    /// A value known exactly.
    /// </summary>
    public abstract class ConstantConstraint : IValueConstraint
    {
        /// <summary>Initializes the constraint of <paramref name="value"/>.</summary>
        /// <param name="value">The value.</param>
        protected ConstantConstraint(object value)
        {
            Value = value;
        }

        /// <inheritdoc />
        public bool ValueIsKnown => true;

        /// <inheritdoc />
        public object Value { get; }

        /// <inheritdoc />
        public override string ToString() => "= " + Value;
    }

    /// <summary>
    /// A terminal's value equals a constant.
    /// </summary>
    public abstract class ValueEqualsConstraint : ConstantConstraint
    {
        /// <summary>Initializes the constraint of <paramref name="value"/>.</summary>
        /// <param name="value">The value.</param>
        protected ValueEqualsConstraint(object value)
            : base(value)
        {
        }

        /// <summary>Creates the constraint of a terminal whose value is <paramref name="value"/>.</summary>
        /// <param name="value">The value (a constant's).</param>
        /// <returns>The constraint.</returns>
        public static IValueConstraint Create(object value)
        {
            return new ValueEqualsConstraint<object>(value);
        }
    }

    /// <summary>
    /// A terminal's value equals a constant of <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    public sealed class ValueEqualsConstraint<T> : ValueEqualsConstraint
    {
        /// <summary>Initializes the constraint of <paramref name="value"/>.</summary>
        /// <param name="value">The value.</param>
        public ValueEqualsConstraint(T value)
            : base(value)
        {
        }
    }

    /// <summary>
    /// A terminal's integer value lies between <see cref="Min"/> and <see cref="Max"/>, in steps of <see cref="Delta"/>
    /// (an array index, a loop's iteration). A range of one number is that number, known.
    /// </summary>
    public sealed class NumberRangeConstraint : IValueConstraint
    {
        /// <summary>The range of zero alone.</summary>
        public static readonly NumberRangeConstraint Zero = Create(0, 0, 0);

        private NumberRangeConstraint(long min, long max, long delta)
        {
            Min = min;
            Max = max;
            Delta = delta;
        }

        /// <summary>Gets the smallest value.</summary>
        public long Min { get; }

        /// <summary>Gets the largest value.</summary>
        public long Max { get; }

        /// <summary>Gets the step between the values.</summary>
        public long Delta { get; }

        /// <inheritdoc />
        public bool ValueIsKnown => Min == Max;

        /// <inheritdoc />
        public object Value => ValueIsKnown ? Number.Create(Min) : null;

        /// <summary>
        /// Creates the range between two ends, given in either order, in steps of <paramref name="delta"/>.
        /// </summary>
        /// <param name="end">One end.</param>
        /// <param name="otherEnd">The other end.</param>
        /// <param name="delta">The step.</param>
        /// <returns>The range.</returns>
        public static NumberRangeConstraint Create(long end, long otherEnd, long delta)
        {
            return new NumberRangeConstraint(Math.Min(end, otherEnd), Math.Max(end, otherEnd), delta);
        }

        /// <summary>
        /// Creates the range between two ends given as numbers (their integer values).
        /// </summary>
        /// <param name="end">One end.</param>
        /// <param name="otherEnd">The other end.</param>
        /// <param name="delta">The step.</param>
        /// <returns>The range.</returns>
        public static NumberRangeConstraint Create(Number end, Number otherEnd, Number delta)
        {
            return Create(ToInt64(end), ToInt64(otherEnd), ToInt64(delta));
        }

        /// <inheritdoc />
        public override string ToString() => "[" + Min + ", " + Max + "]";

        private static long ToInt64(Number number) => ((IConvertible)number).ToInt64(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The sizes of a terminal's array, known before the graph runs.
    /// </summary>
    public sealed class ArraySizeConstraint : IArraySizeConstraint
    {
        /// <summary>Initializes the constraint of an array of <paramref name="sizes"/> of <paramref name="arrayType"/>.</summary>
        /// <param name="sizes">The size of each dimension.</param>
        /// <param name="arrayType">The array's type.</param>
        public ArraySizeConstraint(IEnumerable<long> sizes, ValriTor arrayType)
        {
            ArraySizes = new ReadOnlyCollection<long>(sizes.ToList());
            ArrayType = arrayType;
        }

        /// <inheritdoc />
        public ReadOnlyCollection<long> ArraySizes { get; }

        /// <summary>Gets the array's type.</summary>
        public ValriTor ArrayType { get; }

        /// <inheritdoc />
        public override string ToString() => "[" + string.Join(", ", ArraySizes) + "]";
    }
}

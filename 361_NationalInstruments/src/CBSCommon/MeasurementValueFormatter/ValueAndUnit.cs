using NationalInstruments;
using NationalInstruments.ConfigurationUI.MeasurementValueFormatter;
using System;
using System.Diagnostics;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// A value bound to a <see cref="Unit" />.
    /// </summary>
    [DebuggerDisplay("{Value} {Unit}")]
    public class ValueAndUnit<T> : IEquatable<ValueAndUnit<T>>
    {
        /// <summary>
        /// Initializes a new, unassigned instance of the <see cref="ValueAndUnit{T}"/> class.
        /// This cannot be called explicitly. It is called from serialization (or by casting).
        /// </summary>
        public ValueAndUnit()
            : this(default(T), Unit.None)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueAndUnit{T}"/> class.
        /// </summary>
        /// <param name="value">The value to associate with the <paramref name="unit" />.</param>
        /// <param name="unit">The unit to associate with the <paramref name="value" />.</param>
        public ValueAndUnit(T value, Unit unit)
        {
            // The default constructor passes Unit.None, which IsValid reports as invalid.
            Value = value;
            Unit = unit;
        }
        /// <summary>
        /// Gets or sets the value to be associated with the <see cref="Unit" />.
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Gets or sets the unit to be associated with the <see cref="Value" />.
        /// </summary>
        public Unit Unit { get; set; }
        /// <summary>
        ///   Determines if this instance is equal to <paramref name="other" />.
        /// </summary>
        /// <param name="other">An instance to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if all the properties of this instance are equal to the
        ///   properties of <paramref name="other" />, otherwise <see langword="false" />.
        /// </returns>
        public bool Equals(ValueAndUnit<T> other)
        {
            // Both checks compare references, because no equality operator is defined on this
            // class.
            if (other == null) { return false; }
            if (this == other) { return true; }
            // Equal values in different units are never equal, even when they are the same
            // quantity, for example 1 V and 1000 mV.
            if (Unit != other.Unit) { return false; }
            // The typed Equals is preferred when T provides it, and object.Equals is the fallback.
            var equatable = Value as IEquatable<T>;
            if (equatable != null) { return equatable.Equals(other.Value); }
            return object.Equals(Value, other.Value);
        }
        /// <summary>
        ///   Determines if this instance is equal to <paramref name="obj" />.
        /// </summary>
        /// <param name="obj">An object to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if all the properties of this instance are equal to the
        ///   properties of <paramref name="obj" />, otherwise <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ValueAndUnit<T>);
        }
        /// <summary>
        ///   Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        /// <seealso cref="Equals(object)" />
        public override int GetHashCode()
        {
            // Equal instances share Unit and equal values, so their hashes match. Both properties
            // are settable, so mutating an instance held in a hash-based collection breaks lookup.
            return (Value == null ? 0 : Value.GetHashCode()) ^ (int)Unit;
        }
        /// <summary>
        ///   Returns a <see cref="string"  /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="string"  /> that represents this instance.</returns>
        public override string ToString()
        {
            // An unknown unit gives an empty abbreviation, which leaves a trailing space after the
            // value.
            return Value.ToString() + " " + Unit.ToAbbreviation();
        }
    }
}

using System.Globalization;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a single unit with a given exponent.
    /// </summary>
    public class NumberUnit : System.IEquatable<NumberUnit>
    {
        /// <summary>
        /// The unit type represented.
        /// </summary>
        public NumberUnitType Type { get; }

        /// <summary>
        /// Exponent of the unit, can be negative or other integer values.
        /// </summary>
        public int Exponent { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberUnit"/> class.
        /// </summary>
        /// <param name="type">Type of the unit</param>
        /// <param name="exponent">Exponent for the unit, may be any positive or negative integer</param>
        public NumberUnit(NumberUnitType type, int exponent)
        {
            // Both values are read-only after construction, so a unit can be shared and used as a
            // dictionary key.
            this.Type = type;
            this.Exponent = exponent;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>`true` if they are equal.</returns>
        public bool Equals(NumberUnit other)
        {
            // Units are equal only when both the type and the exponent match. For example, m^2
            // differs from m^-2.
            return other != null && Exponent == other.Exponent && Type == other.Type;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A non-NumberUnit object becomes null and compares unequal.
            NumberUnit other = obj as NumberUnit;
            return Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The exponent is XORed in directly, so the same type with exponents 1 and -1 gives
            // different hashes.
            return this.Type.GetHashCode() ^ this.Exponent;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // This uses the current culture, so a negative exponent may format differently from
            // one locale to another, for example "Meter^-2".
            return string.Format(CultureInfo.CurrentCulture, "{0}^{1}", Type, Exponent);
        }
    }
}

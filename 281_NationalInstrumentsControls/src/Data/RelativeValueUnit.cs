using System;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// A unit denoting values relative to a total range.
    /// </summary>
    public sealed class RelativeValueUnit : Unit
    {
        /// <summary>
        /// Gets the single instance of <see cref="RelativeValueUnit"/>.
        /// </summary>
        public static RelativeValueUnit Instance { get; } = new RelativeValueUnit();

        /// <summary>
        /// A private constructor keeps Instance as the only instance, which equality by reference
        /// relies on.
        /// </summary>
        private RelativeValueUnit()
        {
        }

        /// <summary>
        /// Returns the string representation of this instance in the specified format and culture.
        /// </summary>
        /// <param name="format">The culture-specific format of the string to return.</param>
        /// <param name="formatProvider">The culture-specific format information.</param>
        /// <returns>The string representation of this instance in the specified format and culture.</returns>
        protected override string ToStringCore(string format, IFormatProvider formatProvider)
        {
            return LocalizationHelpers.NotLocalizedControls("Relative Value");
        }

        /// <summary>
        /// Creates a converter to another unit. Relative values cannot be converted.
        /// </summary>
        /// <typeparam name="TData">The type of the data to convert.</typeparam>
        /// <param name="to">The unit to convert to.</param>
        /// <returns>Always <see langword="null"/>.</returns>
        protected override IUnitConverter<TData> CreateConverter<TData>(Unit to)
        {
            // A null converter signals that relative values have no conversion to any other unit.
            return null;
        }

        /// <summary>
        /// Determines whether the specified instance is equal to another instance.
        /// </summary>
        /// <param name="other">Another instance to compare to this instance.</param>
        /// <returns><see langword="true"/> if this instance is to equal to <paramref name="other"/>; otherwise <see langword="false"/>.</returns>
        protected override bool EqualsCore(Unit other)
        {
            // Equality is identity with the singleton, matching the constant hash code below.
            return ReferenceEquals(other, Instance);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// This hash code is suitable for use in hashing algorithms and data structures like hash tables.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        protected override int GetHashCodeCore()
        {
            return 0;
        }
    }
}

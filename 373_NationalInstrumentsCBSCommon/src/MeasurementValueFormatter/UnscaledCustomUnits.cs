namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    using System;

    /// <summary>
    /// A unit of measurement that cannot be scaled automatically.
    /// </summary>
    /// <seealso cref="IUnits" />
    public class UnscaledCustomUnits : IUnits
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnscaledCustomUnits"/> class.
        /// </summary>
        /// <param name="unitSymbol">The unit symbol.</param>
        public UnscaledCustomUnits(string unitSymbol)
            : this(unitSymbol, unitSymbol)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnscaledCustomUnits"/> class.
        /// </summary>
        /// <param name="unitSymbol">The unit symbol.</param>
        /// <param name="unitLabel">The localized unit label.</param>
        public UnscaledCustomUnits(string unitSymbol, string unitLabel)
        {
            // The one-argument form also uses the symbol as the label. No prefix is ever applied:
            // ValueMultiplier is always 1, and HasUnits is always true even for an empty symbol.
            BaseUnits = unitSymbol;
            UnitsLabel = unitLabel;
        }

        /// <summary>
        /// Gets the Units associated with the number.
        /// </summary>
        public string Units => UnitsLabel + " (" + BaseUnits + ")";

        /// <summary>
        /// Gets the unit symbol including base unit.
        /// </summary>
        /// <value>The unit symbol including base unit.</value>
        public string BaseUnits { get; private set; }

        /// <summary>
        /// Gets the number format specifier and unit string.
        /// </summary>
        public string FormattedUnits => BaseUnits;

        /// <summary>
        /// Gets the unit label including base unit.
        /// </summary>
        public string UnitsLabel { get; private set; }

        /// <summary>
        /// Gets whether there are units in this instance.
        /// </summary>
        /// <value>true if there are units; otherwise, false.</value>
        public bool HasUnits => true;

        /// <summary>
        /// Gets the amount that is multiplied to scale the value to match the desired output.
        /// </summary>
        /// <value>The value multiplier.</value>
        public double ValueMultiplier => 1.0;

        /// <summary>
        /// Performs a deep copy of the object passed in.
        /// </summary>
        /// <param name="other">The object to deep copy.</param>
        public void DeepCopy(IUnits other)
        {
            // Copies only the two strings, so any IUnits can be the source. Units and
            // FormattedUnits follow the copy because they are computed on each read.
            BaseUnits = other.BaseUnits;
            UnitsLabel = other.UnitsLabel;
        }

        /// <summary>
        /// Returns the unit symbol including base unit and dimension suffix for m, k and M in a user-friendly String.
        /// </summary>
        /// <returns>A user-friendly string representation of Unit</returns>
        public override string ToString()
        {
            // With symbol and label both "rpm", this gives "rpm (rpm)".
            return Units;
        }
    }
}

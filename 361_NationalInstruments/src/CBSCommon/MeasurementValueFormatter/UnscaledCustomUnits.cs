namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// This class represents an IUnits implementation that can be used for custom, type-specific, unscaled units
    /// such as Reference Level for Pharyngeal or Esophageal Manometry.
    /// </summary>
    /// <remarks>
    /// The distinction between BaseUnits and UnitsLabel is where they are used.  The BaseUnits is used for value
    /// entry, such as "12 mmHg" and UnitsLabel is used for labels, such as "Reference Level (mmHg)"
    /// </remarks>
    public class UnscaledCustomUnits : IUnits
    {
        #region Constructor

        /// <summary>
        /// Constructs a new UnscaledCustomUnits custom type.
        /// </summary>
        /// <param name="unitSymbol">The string associated with the unit symbol.</param>
        public UnscaledCustomUnits(string unitSymbol) : this(unitSymbol, unitSymbol) { }

        /// <summary>
        /// Constructs a new instance of UnscaledCustomUnit type.
        /// </summary>
        /// <param name="unitSymbol">The string associated with the unit symbol.</param>
        /// <param name="unitLabel">The string associated with the unit.</param>
        public UnscaledCustomUnits(string unitSymbol, string unitLabel)
        {
            // With the one-argument constructor, the symbol is also the label. Units then reads
            // "symbol (symbol)".
            BaseUnits = unitSymbol;
            UnitsLabel = unitLabel;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The string associated with the unit.
        /// </summary>
        public string Units => UnitsLabel + " (" + BaseUnits + ")"; // Used for displaying units in labels

        /// <summary>
        /// The string associated with the unit symbol.
        /// </summary>
        public string BaseUnits { get; private set; } // Used for parsing input value strings

        /// <summary>
        /// Returns a string describing the units appended to the value when displayed.
        /// </summary>
        public string FormattedUnits => BaseUnits;

        /// <summary>
        /// Returns the full label associated with the units: includes abbreviation plus as much
        /// description as possible to clarify.
        /// </summary>
        public string UnitsLabel { get; private set; } // Used for labels to prevent tooltip overlap, e.g. "Reference Level" instead of "RL"

        /// <summary>
        /// Indicates that the units actually have units and not just "none".
        /// </summary>
        public bool HasUnits => true;

        /// <summary>
        /// A multiplier to show the user changes and eventually be stored in the appropriate units based on their formatting.
        /// Used mainly to get/set values on ValueAdjusters consistently.
        /// </summary>
        public double ValueMultiplier => 1.0;

        #endregion

        #region Public Methods

        /// <summary>
        /// Performs a deep copy on the object.
        /// </summary>
        /// <param name="other">The IUnits object being copied from.</param>
        public void DeepCopy(IUnits other)
        {
            // Accepts any IUnits without a cast and copies only the two strings.
            BaseUnits = other.BaseUnits;
            UnitsLabel = other.UnitsLabel;
        }

        /// <summary>
        /// String representation of a specific unit.
        /// </summary>
        /// <returns>String representation of the units</returns>
        public override string ToString() => Units;

        #endregion
    }
}

using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Contains data that is related to the integer units.
    /// </summary>
    public sealed class IntegerUnits : IUnits
    {
        /// <summary>
        /// A list of supported units
        /// </summary>
        public static readonly IList<Unit> SupportedUnits = new List<Unit>
        {
            Unit.Bits,
            Unit.Frames,
            Unit.Divisions,
            Unit.Pixels,
            Unit.Pulses,
            Unit.Samples,
            Unit.Ticks
        };

        /// <summary>
        /// Creates an instance of the IntegerUnits class.
        /// </summary>
        public IntegerUnits() : this(Unit.None) { }

        /// <summary>
        /// Creates an instance of the IntegerUnits class.
        /// </summary>
        /// <param name="unit">The unit of the integer.</param>        
        public IntegerUnits(Unit unit)
        {
            // Every string property is derived from the enum, so DeepCopy only needs to copy
            // UnitEnum.
            Initialize(unit);
        }                

        #region Public Properties

        /// <summary>
        /// The unit enums
        /// </summary>
        public Unit UnitEnum { get; private set; }
        
        /// <summary>
        /// The label associated with the units.
        /// </summary>
        public string Units { get; private set; }

        /// <summary>
        /// Returns a string describing the base units, without any metric prefix
        /// </summary>
        public string BaseUnits
        {
            // Same text as Units. NumericValueFormatter strips it from typed input.
            get { return Units; }
        } 

        /// <summary>
        /// Returns a string describing the units appended to the value when displayed
        /// </summary>
        public string FormattedUnits
        {
            // The abbreviation is appended to every formatted integer.
            get { return Units; }
        }

        /// <summary>
        /// Returns the full label associated with the units: includes abbreviation
        /// plus as much description as possible to clarify
        /// </summary>
        public string UnitsLabel { get; private set; }                

        /// <summary>
        /// Returns the units string using the largest possible prefix. For instance, if there is a unit that uses the prefix micro, and supports the prefixes up to and including "Unit.nano",
        /// for an integer array that sets a unit to Unit.Volt the Unit.Milli prefix will be used while displaying the values.
        /// </summary>
        public string LargestUnits
        {
            // Integer units take no prefix, so the largest form is the abbreviation itself.
            get { return Units; }
        }

        /// <summary>
        /// A multiplier to show the user changes and eventually be stored in the appropriate units based on their formatting.
        /// </summary>
        public double ValueMultiplier 
        {
            // Counts are never scaled.
            get { return 1; }
        }

        /// <summary>
        /// Indicates that the units actually have units and not just "none"
        /// </summary>
        public bool HasUnits
        {
            // Unit.None is the only value treated as having no units.
            get { return UnitEnum != Unit.None; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Performs a deep copy on the object.
        /// </summary>
        /// <param name="other">The IUnits object being copied from.</param>
        public void DeepCopy(IUnits other)
        {
            // Throws InvalidCastException if other is not IntegerUnits.
            IntegerUnits otherUnits = (IntegerUnits)other;
            Initialize(otherUnits.UnitEnum);
        }

        /// <summary>
        /// Indicates the integer units
        /// </summary>
        /// <returns>The integer units</returns>
        public override string ToString()
        {
            return Units;
        }

        #endregion Public Methods

        #region Private Methods

        private void Initialize(Unit unit)
        {
            UnitEnum = unit;
            // Abbreviation is used for display and parsing; the localized name is used for labels.
            Units = unit.ToAbbreviation();
            UnitsLabel = unit.ToLocalizedString();
        }

        #endregion Private Methods
    }
}

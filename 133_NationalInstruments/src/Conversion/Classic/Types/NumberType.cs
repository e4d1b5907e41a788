using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// An abstract base class for various flavors of numbers types.
    /// </summary>
    public abstract class NumberType : BaseType
    {
        /// <summary>
        /// Identifier for Classic Command Generation Type Qualified Name
        /// </summary>
        internal abstract string QualifiedNameIdentifier { get; }

        /// <summary>
        /// The numeric flags on this type.
        /// </summary>
        public NumericFlags NumericFlags { get; set; }

        /// <summary>
        /// True if this number is an enumeration.
        /// </summary>
        public bool IsEnumeration { get; set; }

        /// <summary>
        /// Everything the numeric LabVIEW type is an enumeration, since they are much the same in our type system.
        /// </summary>
        public string[] EnumerationStrings { get; set; }

        /// <summary>
        /// If this is a physical value numeric starting in LabVIEW v15.0.
        /// </summary>
        public bool IsUnit { get; set; }

        /// <summary>
        /// Lazy instantiate the list of numbers.
        /// </summary>
        public List<NumberUnit> Units
        {
            get
            {
                // The list is created on first read, so Units is never null to callers, though
                // _units may be.
                if (this._units == null)
                {
                    this._units = new List<NumberUnit>();
                }

                // The same list instance is returned every time, so additions made through it
                // persist.
                return this._units;
            }
        }

        /// <summary>
        /// List of units being used for this number.
        /// </summary>
        private List<NumberUnit> _units;
    }
}

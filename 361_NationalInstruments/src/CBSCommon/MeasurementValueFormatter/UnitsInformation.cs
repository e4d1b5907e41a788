/*
 * Holds a fixed set of unit details: symbol, localized name, group and imperial flag, all set once
 * at construction and read-only afterward. The three shorter constructors chain to the
 * four-argument one, filling in an empty group and false for imperial.
 */
namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    internal sealed class UnitsInformation : IUnitsInformation
    {     
        public UnitsInformation(string unitSymbol, string localizedName) : this(unitSymbol, localizedName, string.Empty, false)
        {
        }

        public UnitsInformation(string unitSymbol, string localizedName, string group) : this(unitSymbol, localizedName, group, false)
        {
        }

        public UnitsInformation(string unitSymbol, string localizedName, bool isImperial) : this(unitSymbol, localizedName, string.Empty, isImperial)
        {
        }

        /// <summary>
        /// Every other constructor ends up here, so a new property must be assigned in this
        /// constructor.
        /// </summary>
        public UnitsInformation(string unitSymbol, string localizedName, string group, bool isImperial)
        {
            this.UnitSymbol = unitSymbol;
            this.LocalizedName = localizedName;
            this.Group = group;
            this.IsImperial = isImperial;
        }


        public string UnitSymbol { get; }

        public string LocalizedName { get; }

        public string Group { get; }

        public bool IsImperial { get; }
    }
}

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Interface defining information about a unit such as number format settings.
    /// </summary>
    internal interface IUnitsInformation
    {
        /// <summary>
        /// Gets the unit symbol.
        /// </summary>
        string UnitSymbol { get; }

        /// <summary>
        /// Gets the localized name of the unit.
        /// </summary>
        string LocalizedName { get; }

        /// <summary>
        /// Gets the unconverted group that the unit is a part of.
        /// </summary>
        string Group { get; }
    }
}

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// A type that contains information about a unit.
    /// </summary>
    internal sealed class UnitsInformation : IUnitsInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitsInformation"/> class.
        /// </summary>
        /// <param name="unitSymbol">The unit symbol.</param>
        /// <param name="localizedName">The localized name.</param>
        public UnitsInformation(string unitSymbol, string localizedName)
            : this(unitSymbol, localizedName, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitsInformation"/> class using the value of the parameters specified.
        /// </summary>
        /// <param name="unitSymbol">The unit symbol.</param>
        /// <param name="localizedName">The localized name.</param>
        /// <param name="group">The group name.</param>
        public UnitsInformation(string unitSymbol, string localizedName, string group)
        {
            // Values are fixed after construction, and the two-argument constructor stores an
            // empty group. MetricUnitsUtility reads UnitSymbol for prefix symbols and
            // LocalizedName for prefix labels.
            UnitSymbol = unitSymbol;
            LocalizedName = localizedName;
            Group = group;
        }

        /// <summary>
        /// Gets the unit symbol.
        /// </summary>
        /// <value>The unit symbol.</value>
        public string UnitSymbol { get; }

        /// <summary>
        /// Gets the localized name.
        /// </summary>
        /// <value>The localized name.</value>
        public string LocalizedName { get; }

        /// <summary>
        /// Gets the group.
        /// </summary>
        /// <value>The group.</value>
        public string Group { get; }

    }
}

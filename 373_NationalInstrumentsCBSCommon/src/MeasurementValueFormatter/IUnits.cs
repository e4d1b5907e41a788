namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Interface defining a persistable unit that can be converted to another and converted to a localized unit representation.
    /// </summary>
    public interface IUnits
    {
        /// <summary>
        /// Gets the units in the current localized form.
        /// </summary>
        string Units { get; }

        /// <summary>
        /// Gets the base non-locaized representation of the units.
        /// </summary>
        string BaseUnits { get; }

        /// <summary>
        /// Gets the palette and pss formatted units, i.e. for UI labels.
        /// </summary>
        string FormattedUnits { get; }

        /// <summary>
        /// Gets the units label used within the UI. e.g. in the case of degree(angle) its degree Celsius
        /// Label is useful for differentiating between two units that are visually similar
        /// </summary>
        string UnitsLabel { get; }

        /// <summary>
        /// Gets a value indicating whether the unit has units, such as None.
        /// </summary>
        bool HasUnits { get; }

        /// <summary>
        /// Gets the value multiplier.
        /// </summary>
        double ValueMultiplier { get; }

        /// <summary>
        /// Makes a deep copy of another unit object parameter into the current instance.
        /// </summary>
        /// <param name="other">The unit to copy from.</param>
        void DeepCopy(IUnits other);
    }
}

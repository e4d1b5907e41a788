namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents an Engineering Unit (like Volts) or None.
    /// </summary>
    public interface IUnits : IEquatable<Units>
    {
        /// <summary>
        /// Gets the unit abbreviation, concatenated with the currently selected prefix.  Forwards to UnitLabel if it should be shown instead.
        /// </summary>
        /// <value>The units of measure abbreviation.</value>
        string Units { get; }

        /// <summary>
        /// Gets the abbreviation of the unit of measure.
        /// </summary>
        string BaseUnits { get; }

        /// <summary>
        /// Gets the unit abbreviation with or without the prependance of the prefix (depending on the setting of ShowPrefixInUnits).  Forwards to UnitLabel if it should be shown instead.
        /// </summary>
        string FormattedUnits { get; }

        /// <summary>
        /// Gets the label to use for this unit if using "Custom" units;
        /// </summary>
        string UnitsLabel { get; }

        /// <summary>
        /// Supported prefixes used when entering values
        /// </summary>
        IEnumerable<MetricPrefix> SupportedEntryPrefixes { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has units.
        /// </summary>
        /// <value>True if has units; otherwise, false.</value>
        bool HasUnits { get; }

        /// <summary>
        /// Gets the value drawn from the metric's prefix - useful for conversions.
        /// </summary>
        /// <value>The value's multiplier.</value>
        double ValueMultiplier { get; }

        /// <summary>
        /// Deep copies the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        void DeepCopy(IUnits other);

        /// <summary>
        /// Duplicates the metric type.
        /// </summary>
        IUnits Duplicate();

        /// <summary>
        /// Updates which prefixes are used in this IUnits
        /// </summary>
        /// <param name="supportedEntryPrefixes">The new entry prefixes.</param>
        void UpdateSupportedEntryPrefixes(IEnumerable<MetricPrefix> supportedEntryPrefixes);
    }
}

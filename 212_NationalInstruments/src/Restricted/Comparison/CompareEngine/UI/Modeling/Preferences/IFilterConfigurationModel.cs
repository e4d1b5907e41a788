using System;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences
{
    /// <summary>
    /// The saved configuration of one page of compare filters.
    /// </summary>
    public interface IFilterConfigurationModel
    {
        /// <summary>Raised when a filter value changes.</summary>
        event EventHandler ModelChanged;

        /// <summary>Reads the filter values from the preferences.</summary>
        void Initialize();

        /// <summary>Writes the filter values to the preferences.</summary>
        void Save();
    }
}

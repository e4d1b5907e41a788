/*
 * Holds five on/off filters for front-panel comparison, loads them from stored preferences and
 * saves them back. Values are keyed by the runtime type plus one key string per filter. Setters
 * notify listeners only when a value actually changes. Initialize suppresses notifications while
 * loading and then raises a single ModelChanged. Until Initialize runs, all five filters read
 * false.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences
{
    /// <summary>
    /// Configuration model representing Front-Panel filters
    /// </summary>
    public class PanelFiltersConfigurationModel : IFilterConfigurationModel
    {
        /// <summary>
        /// Each key pairs with one flag in both Initialize and Save. A renamed key makes Initialize
        /// fall back to its default.
        /// </summary>
        private static readonly string PreferenceCompareAddedDeleted = "ComparePanelAddedDeleted".NotLocalized();
        private static readonly string PreferenceCompareModified = "ComparePanelModified".NotLocalized();
        private static readonly string PreferenceCompareProperties = "ComparePanelProperties".NotLocalized();
        private static readonly string PreferenceComparePosition = @"ComparePanelPosition".NotLocalized();
        private static readonly string PreferenceCompareSize = @"ComparePanelSize".NotLocalized();

        private bool _showAddedDeleted;
        private bool _showModified;
        private bool _showProperties;
        private bool _showPosition;
        private bool _showSize;

        /// <summary>
        /// Set only during Initialize, to keep the per-property setters from raising events one by
        /// one.
        /// </summary>
        private bool _isSuppress;

        /// <inheritdoc />
        public bool ShowAddedDeleted
        {
            get => _showAddedDeleted;
            set => SetAndNotify(value, ref _showAddedDeleted);
        }

        /// <inheritdoc />
        public bool ShowModified
        {
            get => _showModified;
            set => SetAndNotify(value, ref _showModified);
        }

        /// <inheritdoc />
        public bool ShowProperties
        {
            get => _showProperties;
            set => SetAndNotify(value, ref _showProperties);
        }

        /// <inheritdoc />
        public bool ShowPosition
        {
            get => _showPosition;
            set => SetAndNotify(value, ref _showPosition);
        }

        /// <inheritdoc />
        public bool ShowSize
        {
            get => _showSize;
            set => SetAndNotify(value, ref _showSize);
        }

        /// <inheritdoc />
        public event EventHandler ModelChanged;

        /// <inheritdoc />
        public void Initialize()
        {
            // Without this, each loaded value that differs from the current one would fire its own
            // ModelChanged.
            _isSuppress = true;

            Type type = GetType();
            // The third argument is the fallback when nothing is stored. All flags default on
            // except size.
            ShowAddedDeleted = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareAddedDeleted, true);
            ShowModified = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareModified, true);
            ShowProperties = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareProperties, true);
            ShowPosition = PreferencesHelper.GetPreference<bool>(type, PreferenceComparePosition, true);
            ShowSize = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareSize, false);

            _isSuppress = false;
            // Fires once after loading, whether or not any value changed.
            NotifyModelListeners();
        }

        /// <inheritdoc />
        public void Save()
        {
            // Writes all five flags unconditionally and raises no event. Uses the same runtime
            // type as Initialize, so values round-trip.
            Type type = GetType();
            PreferencesHelper.SetPreference(type, PreferenceCompareAddedDeleted, ShowAddedDeleted);
            PreferencesHelper.SetPreference(type, PreferenceCompareModified, ShowModified);
            PreferencesHelper.SetPreference(type, PreferenceCompareProperties, ShowProperties);
            PreferencesHelper.SetPreference(type, PreferenceComparePosition, ShowPosition);
            PreferencesHelper.SetPreference(type, PreferenceCompareSize, ShowSize);
        }

        /// <summary>
        /// Set a property and notify model listeners of the change.
        /// </summary>
        /// <param name="newValue">New property value.</param>
        /// <param name="property">Reference to property that needs to be updated.</param>
        private void SetAndNotify(bool newValue, ref bool property)
        {
            // No assignment and no event when the value is unchanged. For example, setting
            // ShowSize to false when it is already false does nothing.
            if (newValue != property)
            {
                property = newValue;
                NotifyModelListeners();
            }
        }

        private void NotifyModelListeners()
        {
            if (!_isSuppress)
            {
                // A no-op when no handler is attached.
                ModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

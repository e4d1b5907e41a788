using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences
{
    /// <summary>
    /// Configuration model representing icon and connector pane filters
    /// </summary>
    public class IconConnectorPaneFiltersConfigurationModel : IFilterConfigurationModel
    {
        private static readonly string PreferenceCompareTerminalsConnectedDisconnected = "CompareTerminalsConnectedDisconnected".NotLocalized();
        private static readonly string PreferenceCompareTerminalsModified = "CompareTerminalsModified".NotLocalized();
        private static readonly string PreferenceCompareTerminalPosition = "CompareTerminalPosition".NotLocalized();
        private static readonly string PreferenceCompareConnectorPaneTemplate = "CompareConnectorPaneTemplate".NotLocalized();
        private static readonly string PreferenceCompareIconVisuals = "CompareIconVisuals".NotLocalized();
        private static readonly string PreferenceCompareProperties = "CompareProperties".NotLocalized();

        private bool _showTerminalsConnectedDisconnected;
        private bool _showTerminalsModified;
        private bool _showTerminalPosition;
        private bool _showTemplate;
        private bool _showIconVisuals;
        private bool _showProperties;

        private bool _isSuppress;
        /// <summary>
        /// In single-icon mode, the terminal and template filters are neither loaded nor saved.
        /// Unless set directly, they keep the bool default of false.
        /// </summary>
        private bool _singleIconMode;

        /// <summary>
        /// Event raised when the model has changed.
        /// </summary>
        public event EventHandler ModelChanged;

        /// <summary>
        /// Get/set the state of the show terminals connected disconnected filter.
        /// </summary>
        public bool ShowTerminalsConnectedDisconnected
        {
            get => _showTerminalsConnectedDisconnected;
            set => SetAndNotify(value, ref _showTerminalsConnectedDisconnected);
        }

        /// <summary>
        /// Get/set the state of the show terminal modified filter.
        /// </summary>
        public bool ShowTerminalsModified
        {
            get => _showTerminalsModified;
            set => SetAndNotify(value, ref _showTerminalsModified);
        }

        /// <summary>
        /// Get/set the state of the show terminal position filter.
        /// </summary>
        public bool ShowTerminalPosition
        {
            get => _showTerminalPosition;
            set => SetAndNotify(value, ref _showTerminalPosition);
        }

        /// <summary>
        /// Get/set the state of the show template filter.
        /// </summary>
        public bool ShowTemplate
        {
            get => _showTemplate;
            set => SetAndNotify(value, ref _showTemplate);
        }

        /// <summary>
        /// Get/set the state of the show icon visuals filter.
        /// </summary>
        public bool ShowIconVisuals
        {
            get => _showIconVisuals;
            set => SetAndNotify(value, ref _showIconVisuals);
        }

        /// <summary>
        /// Get/set the state of the show properties filter.
        /// </summary>
        public bool ShowProperties
        {
            get => _showProperties;
            set => SetAndNotify(value, ref _showProperties);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IconConnectorPaneFiltersConfigurationModel()
        {
            // The parameterless constructor gives compare mode, where all six filters are loaded
            // and saved.
            _singleIconMode = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="singleIconMode">Single icon editor or compare icon editor</param>
        public IconConnectorPaneFiltersConfigurationModel(bool singleIconMode)
        {
            _singleIconMode = singleIconMode;
        }

        /// <summary>
        /// Initialize model state.
        /// </summary>
        public void Initialize()
        {
            // While this flag is true, ModelChanged is held back, so loading up to six preferences
            // raises one event.
            _isSuppress = true;

            Type type = GetType();
            // This condition must match the one in Save. Otherwise a value would be loaded in one
            // mode and saved in the other.
            if (!_singleIconMode)
            {
                // Every filter defaults to shown when no value has been saved.
                ShowTerminalsConnectedDisconnected = PreferencesHelper.GetPreference(type, PreferenceCompareTerminalsConnectedDisconnected, true);
                ShowTerminalsModified = PreferencesHelper.GetPreference(type, PreferenceCompareTerminalsModified, true);
                ShowTerminalPosition = PreferencesHelper.GetPreference(type, PreferenceCompareTerminalPosition, true);
                ShowTemplate = PreferencesHelper.GetPreference(type, PreferenceCompareConnectorPaneTemplate, true);
            }
            ShowIconVisuals = PreferencesHelper.GetPreference(type, PreferenceCompareIconVisuals, true);
            ShowProperties = PreferencesHelper.GetPreference(type, PreferenceCompareProperties, true);

            _isSuppress = false;
            // One ModelChanged is raised after loading, even if nothing changed.
            NotifyModelListeners();
        }

        /// <summary>
        /// Save model state.
        /// </summary>
        public void Save()
        {
            Type type = GetType();
            // Skipping these in single-icon mode keeps their unloaded false values from
            // overwriting the terminal and template preferences saved in compare mode.
            if (!_singleIconMode)
            {
                PreferencesHelper.SetPreference(type, PreferenceCompareTerminalsConnectedDisconnected, ShowTerminalsConnectedDisconnected);
                PreferencesHelper.SetPreference(type, PreferenceCompareTerminalsModified, ShowTerminalsModified);
                PreferencesHelper.SetPreference(type, PreferenceCompareTerminalPosition, ShowTerminalPosition);
                PreferencesHelper.SetPreference(type, PreferenceCompareConnectorPaneTemplate, ShowTemplate);
            }
            // The icon-visuals and properties filters are saved in both modes.
            PreferencesHelper.SetPreference(type, PreferenceCompareIconVisuals, ShowIconVisuals);
            PreferencesHelper.SetPreference(type, PreferenceCompareProperties, ShowProperties);
        }

        /// <summary>
        /// Set a property and notify model listeners of the change.
        /// </summary>
        /// <param name="newValue">New property value.</param>
        /// <param name="property">Reference to property that needs to be updated.</param>
        private void SetAndNotify(bool newValue, ref bool property)
        {
            // Setting a value equal to the current one raises nothing.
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
                // With no subscribers, nothing is raised.
                ModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

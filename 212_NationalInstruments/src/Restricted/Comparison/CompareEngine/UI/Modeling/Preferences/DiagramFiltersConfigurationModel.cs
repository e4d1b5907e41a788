/*
 * Holds seven on/off filters for block-diagram comparison, loads them from stored preferences and
 * writes them back. Stored values are keyed by this object's runtime type plus one fixed key
 * string per filter. Every property setter goes through SetAndNotify, which raises ModelChanged
 * only on a real change. NotifyModelListeners stays silent while _isSuppress is set. Until
 * Initialize runs, every filter reads false, the default for bool.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences
{
    /// <summary>
    /// Configuration model representing general block-diagram filters
    /// </summary>
    public class DiagramFiltersConfigurationModel : IFilterConfigurationModel
    {
        /// <summary>
        /// Each key is used once in Initialize and once in Save. Changing a key string means the
        /// old stored value is no longer read, and the default given in Initialize applies instead.
        /// </summary>
        private static readonly string PreferenceCompareAddedDeleted = "CompareDiagramAddedDeleted".NotLocalized();
        private static readonly string PreferenceCompareModified = "CompareDiagramModified".NotLocalized();
        private static readonly string PreferenceCompareProperties = "CompareDiagramProperties".NotLocalized();
        private static readonly string PreferenceComparePosition = "CompareDiagramPosition".NotLocalized();
        private static readonly string PreferenceCompareSize = "CompareDiagramSize".NotLocalized();
        private static readonly string PreferenceCompareWireLayout = "CompareDiagramWireLayout".NotLocalized();
        private static readonly string PreferenceCompareComments = "CompareDiagramComments".NotLocalized();

        private bool _showAddedDeleted;
        private bool _showModified;
        private bool _showProperties;
        private bool _showPosition;
        private bool _showSize;
        private bool _showWireLayout;
        private bool _showComments;

        /// <summary>
        /// When true, NotifyModelListeners raises nothing. Only Initialize sets it, and only for
        /// the length of its loading steps.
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
        public bool ShowWireLayout
        {
            get => _showWireLayout;
            set => SetAndNotify(value, ref _showWireLayout);
        }

        /// <inheritdoc />
        public bool ShowComments
        {
            get => _showComments;
            set => SetAndNotify(value, ref _showComments);
        }

        /// <inheritdoc />
        public event EventHandler ModelChanged;

        /// <inheritdoc />
        public void Initialize()
        {
            // Loading sets up to seven properties. Without suppression, each changed value would
            // raise its own ModelChanged.
            _isSuppress = true;

            // Both Initialize and Save use the runtime type, so reads and writes land under the
            // same scope.
            Type type = GetType();
            // The third argument is the value used when nothing is stored. Added/deleted, modified
            // and comments start on, and the other four start off.
            ShowAddedDeleted = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareAddedDeleted, true);
            ShowModified = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareModified, true);
            ShowProperties = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareProperties, false);
            ShowPosition = PreferencesHelper.GetPreference<bool>(type, PreferenceComparePosition, false);
            ShowSize = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareSize, false);
            ShowWireLayout = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareWireLayout, false);
            ShowComments = PreferencesHelper.GetPreference<bool>(type, PreferenceCompareComments, true);

            _isSuppress = false;
            // Raises exactly one ModelChanged after loading, even if no flag changed, so listeners
            // see the full loaded state once.
            NotifyModelListeners();
        }

        /// <inheritdoc />
        public void Save()
        {
            // Writes all seven flags whether or not they changed. Saving raises no ModelChanged.
            Type type = GetType();
            PreferencesHelper.SetPreference(type, PreferenceCompareAddedDeleted, ShowAddedDeleted);
            PreferencesHelper.SetPreference(type, PreferenceCompareModified, ShowModified);
            PreferencesHelper.SetPreference(type, PreferenceCompareProperties, ShowProperties);
            PreferencesHelper.SetPreference(type, PreferenceComparePosition, ShowPosition);
            PreferencesHelper.SetPreference(type, PreferenceCompareSize, ShowSize);
            PreferencesHelper.SetPreference(type, PreferenceCompareWireLayout, ShowWireLayout);
            PreferencesHelper.SetPreference(type, PreferenceCompareComments, ShowComments);
        }

        /// <summary>
        /// Set a property and notify model listeners of the change.
        /// </summary>
        /// <param name="newValue">New property value.</param>
        /// <param name="property">Reference to property that needs to be updated.</param>
        private void SetAndNotify(bool newValue, ref bool property)
        {
            // Assigns and notifies only on a difference. For example, setting ShowSize to true
            // when it is already true leaves the field alone and raises no event.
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
                // Does nothing when no handler is attached. The sender is this model, and
                // EventArgs.Empty carries no data about which flag changed.
                ModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

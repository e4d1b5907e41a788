/*
 * A single shared view model for the main studio window that raises change notifications for its
 * window state. It follows the user interface's active document, turning it into a border brush
 * and a document kind, and rebuilds the list of datalog viewer plugin controls whenever the plugin
 * manager swaps or changes its instanced plugin collection. Its subscriptions depend on imported
 * services, so they are made in OnImportsSatisfied rather than in the constructor. Ribbon
 * visibility is read from a stored preference at construction and written back whenever it
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.X3.App;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// CreationPolicy.Shared makes the container hand out one instance, so every importer sees the
    /// same window state.
    /// </summary>
    [Export(typeof(StudioWindowModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StudioWindowModel : IPartImportsSatisfiedNotification, IWeakEventListener, INotifyPropertyChanged
    {
        public const string IsLoadingPropertyName = "IsLoading";
        public const string DocumentBorderColorPropertyName = "DocumentBorderColor";
        public const string PluginControlsPropertyName = "PluginControls";
        public const string ActivePluginControlUniqueIDPropertyName = "ActivePluginControlUniqueID";
        public const string ActivityWindowModePropertyName = "ActivityWindowMode";
        public const string RibbonStatePropertyName = "RibbonState";
        public const string CurrentDocumentTypePropertyName = "CurrentDocumentType";

        private bool _isLoading;
        private Brush _documentBorderColor;
        private IEnumerable<PluginControlInfo> _pluginControls;
        private string _activePluginControlUniqueID;
        private ActivityWindowMode _activityWindowMode;
        private RibbonState _ribbonState;
        private X3DocumentType _currentDocumentType;
        /// <summary>
        /// The collection currently subscribed to, kept so its listener can be removed when the
        /// plugin manager replaces InstancedPluginTypes with a new collection.
        /// </summary>
        private INotifyCollectionChanged _listenedPluginTypes;

        /// <summary>
        /// The kind of document that is currently active.
        /// </summary>
        public enum X3DocumentType
        {
            Program = 0,
            Datalog = 1,
            None = 2,
        }

        /// <summary>
        /// Imported properties are null during construction and are set before OnImportsSatisfied
        /// runs.
        /// </summary>
        [Import]
        public PluginManager PluginManager { get; set; }

        [Import]
        public IClient Client { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public IUserInterface UserInterface { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        public bool ShowDiagramCoordinates { get { return false; } }

        public StudioWindowModel()
        {
            // With no stored preference the ribbon starts hidden; assigning through RibbonState
            // goes through its setter, which persists the value only when it differs from the
            // field.
            var enableRibbon = PreferencesHelper.GetPreference(typeof(StudioWindowModel), "ShowRibbon", false);
            RibbonState = enableRibbon ? RibbonState.RibbonState_Visible : RibbonState.RibbonState_Hidden;

            IsLoading = true;
            // Passing null takes the early branch, giving a black border and the None kind without
            // touching UserInterface, which has not been imported yet.
            UpdateOnActiveDocumentChange(null);
        }

        public void OnImportsSatisfied()
        {
            // Two listeners are needed: one for the whole InstancedPluginTypes property being
            // replaced, and one for items added to or removed from the current collection.
            PropertyChangedEventManager.AddListener(PluginManager, this, "InstancedPluginTypes");
            _listenedPluginTypes = PluginManager.InstancedPluginTypes;
            CollectionChangedEventManager.AddListener(_listenedPluginTypes, this);
            UserInterface.ActiveDocumentChanged += UserInterface_ActiveDocumentChanged;

            // Builds the initial plugin control list now that PluginManager is available.
            Refresh();
        }

        private void UserInterface_ActiveDocumentChanged(object sender, ActiveDocumentChangedArgs e)
        {
            // The event arguments are not used; the active document is read back from
            // UserInterface.
            UpdateOnActiveDocumentChange(UserInterface.ActiveDocument);
        }

        private void UpdateOnActiveDocumentChange(Document activeDocument)
        {
            if (activeDocument == null)
            {
                DocumentBorderColor = Brushes.Black;
                CurrentDocumentType = X3DocumentType.None;
                return;
            }

            // Any non-null active document gets the grey border; a VI document maps to Program and
            // every other document maps to Datalog.
            DocumentBorderColor = _greyBrush;
            var isVIDocument = UserInterface.ActiveDocument is LabVIEW.VI.Design.VIDocument;
            if (isVIDocument)
            {
                CurrentDocumentType = X3DocumentType.Program;
                return;
            }

            CurrentDocumentType = X3DocumentType.Datalog;
        }

        /// <summary>
        /// Returning true tells the weak event manager the event was handled; unrecognised managers
        /// or senders fall through to false.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is PluginManager)
                {
                    // The listener must be moved off the old collection before switching,
                    // otherwise changes to the discarded collection would keep calling Refresh.
                    CollectionChangedEventManager.RemoveListener(_listenedPluginTypes, this);
                    _listenedPluginTypes = PluginManager.InstancedPluginTypes;
                    CollectionChangedEventManager.AddListener(_listenedPluginTypes, this);
                    Refresh(); return true;
                }
            }
            else
            // this is for changes of the count of instanced plugin types
            if (managerType == typeof(CollectionChangedEventManager))
            {
                // Only collection change events from a collection of this exact element type cause
                // a refresh.
                if (sender is ObservableCollection<Lazy<IInstancedPluginType, IInstancedPluginTypeInfo>>)
                {
                    Refresh(); return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets and gets some state bool for the window. When true window is loading, when false window is loaded.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                // Skipping equal values avoids raising change notifications that would make
                // bindings update needlessly.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                this.NotifyPropertyChanged(StudioWindowModel.IsLoadingPropertyName);
            }
        }

        /// <summary>
        /// Sets and gets the border color around the main diagram canvas.
        /// </summary>
        public Brush DocumentBorderColor
        {
            get
            {
                return _documentBorderColor;
            }
            set
            {
                // Brushes are compared by reference, so an equal-looking but distinct brush still
                // counts as a change.
                if (_documentBorderColor == value)
                {
                    return;
                }

                _documentBorderColor = value;
                this.NotifyPropertyChanged(StudioWindowModel.DocumentBorderColorPropertyName);
            }
        }

        private void Refresh()
        {
            // The Where and Select query is deferred, so PluginControls holds a query rather than
            // a list. Each enumeration re-reads the collection, builds new PluginControlInfo
            // objects and reads element.Value, which creates the lazy plugin instance. Only
            // plugins whose metadata type is DatalogFileViewer are included.
            PluginControls = PluginManager.InstancedPluginTypes
                .Where(element => element.Metadata.PluginType == PluginType.DatalogFileViewer)
                .Select(element =>
                    new PluginControlInfo()
                    {
                        UniqueID = element.Metadata.UniqueID,
                        UserVisibleName = element.Value.UserVisibleName
                    });
        }

        public IEnumerable<PluginControlInfo> PluginControls
        {
            get
            {
                return _pluginControls;
            }
            private set
            {
                // Each Refresh assigns a new query object, so this reference check never
                // suppresses a notification raised by Refresh.
                if (_pluginControls == value)
                {
                    return;
                }

                _pluginControls = value;
                this.NotifyPropertyChanged(StudioWindowModel.PluginControlsPropertyName);
            }
        }

        public string ActivePluginControlUniqueID
        {
            get
            {
                return _activePluginControlUniqueID;
            }
            set
            {
                if (_activePluginControlUniqueID == value)
                {
                    return;
                }

                _activePluginControlUniqueID = value;
                this.NotifyPropertyChanged(StudioWindowModel.ActivePluginControlUniqueIDPropertyName);
            }
        }

        public ActivityWindowMode ActivityWindowMode
        {
            get
            {
                return _activityWindowMode;
            }
            set
            {
                if (_activityWindowMode == value)
                {
                    return;
                }

                _activityWindowMode = value;
                this.NotifyPropertyChanged(StudioWindowModel.ActivityWindowModePropertyName);
            }
        }

        public RibbonState RibbonState
        {
            get
            {
                return _ribbonState;
            }
            set
            {
                if (_ribbonState == value)
                {
                    return;
                }

                _ribbonState = value;
                // The preference is stored as a bool: only RibbonState_Visible is saved as true,
                // and any other state is saved as false, so after a restart it comes back as
                // hidden.
                PreferencesHelper.SetPreference(typeof(StudioWindowModel), "ShowRibbon", (_ribbonState == RibbonState.RibbonState_Visible));
                this.NotifyPropertyChanged(StudioWindowModel.RibbonStatePropertyName);
            }
        }

        /// <summary>
        /// Sets and gets the kind of the currently active document.
        /// </summary>
        public X3DocumentType CurrentDocumentType
        {
            get
            {
                return _currentDocumentType;
            }
            set
            {
                if (_currentDocumentType == value)
                {
                    return;
                }

                _currentDocumentType = value;
                this.NotifyPropertyChanged(StudioWindowModel.CurrentDocumentTypePropertyName);
            }
        }

        /// <summary>
        /// An opaque grey with 153 in each colour channel, used as the border colour whenever a
        /// document is active.
        /// </summary>
        private static SolidColorBrush _greyBrush = new SolidColorBrush(new System.Windows.Media.Color() { A = 255, R = 153, B = 153, G = 153 });

        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with one of the property name constants above; if there are no
        /// subscribers, nothing happens.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion events
    }
}

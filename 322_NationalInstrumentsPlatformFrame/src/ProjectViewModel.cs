/*
 * Drives highlighting in the project window. It keeps a SortedProjectItemsCollection built from
 * the document manager's active project and paints each item's Color from the currently selected
 * source file. With colours on, selecting a loaded file reference colours every reference as
 * caller, callee, both, not loaded or none, and selecting nothing colours by load status alone.
 * When the selected reference is not loaded yet, its load is started and a weak property listener
 * finishes the painting once ReferencedFileLoaded turns true. _pendingReference makes sure only
 * the latest selection is painted, and a change of active project rebuilds the list and repaints
 * it.
 */
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.Platform.Restricted;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.SourceModel.Naming;
    using NationalInstruments.SourceModel.Utility;

    public class ProjectViewModel : IWeakEventListener
    {
        #region Field declaration

        /// <summary>
        /// Shared static brushes used as item colours; BothColor is given to a reference that is
        /// both a caller and a callee of the selected file.
        /// </summary>
        public static readonly SolidColorBrush BothColor = new SolidColorBrush(Color.FromArgb(255, 231, 141, 206));

        public static readonly SolidColorBrush CallerColor = new SolidColorBrush(Color.FromArgb(255, 153, 175, 150));

        public static readonly SolidColorBrush CalleeColor = new SolidColorBrush(Color.FromArgb(255, 180, 201, 231));

        public static readonly SolidColorBrush NotLoadedColor = new SolidColorBrush(Color.FromArgb(255, 200, 128, 125));

        public static readonly SolidColorBrush NoColor = new SolidColorBrush(Colors.Transparent);

        /// <summary>
        /// Owns the list the view shows; it is rebuilt whenever its ProjectManager is assigned.
        /// </summary>
        private SortedProjectItemsCollection _sortedProjectItems;
        private ProjectItemViewModel _projectModel;
        private ICompositionHost _host;
        /// <summary>
        /// Starts false, so nothing is painted until highlighting is switched on.
        /// </summary>
        private bool _colorsEnabled;
        /// <summary>
        /// The reference whose asynchronous load should trigger hierarchy colouring when it
        /// finishes, or null when no such load is awaited. Each call to UpdateProjectItemColors
        /// resets it, so a load that finishes for an earlier selection paints nothing.
        /// </summary>
        private SourceFileReference _pendingReference;

        #endregion

        #region Initialization

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "h", Justification = "TODO")]
        public ProjectViewModel(ICompositionHost h)
        {
            _host = h;
            _sortedProjectItems = new SortedProjectItemsCollection();
            // Assigning the manager builds the sorted item list from its active project and hooks
            // its collection and item notices.
            var projectManager = _host.CompositionContainer.GetExportedValue<IDocumentManager>();
            SortedProjectItems.ProjectManager = projectManager;

            if (SortedProjectItems.ProjectManager != null)
            {
                // The root view model wraps the active project itself, not one of its items; the
                // PropertyChanged subscription that follows lets OnActiveProjectChanged retarget
                // it.
                ProjectModel = new ProjectItemViewModel(SortedProjectItems.ProjectManager.ActiveProject);

                ((INotifyPropertyChanged)SortedProjectItems.ProjectManager).PropertyChanged += OnActiveProjectChanged;
            }

            _colorsEnabled = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the sorted project items.
        /// </summary>
        /// <value>The sorted project items.</value>
        public SortedProjectItemsCollection SortedProjectItems
        {
            get 
            { 
                return _sortedProjectItems; 
            }
        }

        /// <summary>
        /// Gets or sets the project model.
        /// </summary>
        /// <value>The project model.</value>
        public ProjectItemViewModel ProjectModel
        {
            get 
            { 
                return _projectModel; 
            }

            set 
            { 
                _projectModel = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether colors are enabled.
        /// </summary>
        /// <value><c>true</c> if colors are enabled; otherwise, <c>false</c>.</value>
        public bool ColorsEnabled
        {
            get 
            { 
                return _colorsEnabled; 
            }

            set 
            { 
                _colorsEnabled = value; 
            }
        }
        #endregion

        #region Methods

        private void OnActiveProjectChanged(object sender, PropertyChangedEventArgs e)
        {
            // The manager raises PropertyChanged for other properties too; only a switch of active
            // project needs a rebuild.
            if (e.PropertyName == "ActiveProject")
            {
                var projectManager = _host.CompositionContainer.GetExportedValue<IDocumentManager>();
                // Reassigning drops the listeners on the old project's items and rebuilds the list
                // from the new active project.
                SortedProjectItems.ProjectManager = projectManager;
                ProjectModel.ItemData = SortedProjectItems.ProjectManager.ActiveProject;

                // A null selection repaints by load status alone when colours are on, since the
                // old selection belongs to the previous project.
                UpdateProjectItemColors(null);
            }
        }

        /// <summary>
        /// Updates the project item colors.
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        public void UpdateProjectItemColors(ProjectItemViewModel selectedItem)
        {
            // With colours off nothing is painted, so any colours already shown stay until
            // ClearProjectItemColors runs.
            _pendingReference = null;
            if (ColorsEnabled)
            {
                if (selectedItem != null)
                {
                    // A selection that is not a source file reference leaves the current colours
                    // as they are.
                    var sourceFileReference = selectedItem.ItemData as SourceFileReference;

                    if (sourceFileReference != null)
                    {
                        if (sourceFileReference.ReferencedFileLoaded)
                        {
                            SetProjectItemColorsHierarchy(sourceFileReference.ReferencedFile);
                        }
                        else
                        {
                            _pendingReference = sourceFileReference;
                            // An empty property name subscribes to every property change of the
                            // reference. OnModelPropertyChanged waits until ReferencedFileLoaded
                            // is true, then paints and unsubscribes. The listener is added before
                            // the load starts, so a change raised during the call is also seen.
                            PropertyChangedEventManager.AddListener(sourceFileReference, this, string.Empty);
                            sourceFileReference.BeginGetSourceFile(_host.Dispatcher, null);
                        }
                    }
                }
                else
                {
                    // With no selection there is no hierarchy to show, so only unloaded references
                    // are marked.
                    SetProjectItemColorsLoadStatus();
                }
            }
        }

        /// <summary>
        /// Clears the project item colors.
        /// </summary>
        public void ClearProjectItemColors()
        {
            // Resets every item, including those that are not file references, to the transparent
            // brush.
            foreach (ProjectItemViewModel item in SortedProjectItems)
            {
                item.Color = NoColor;
            }
        }

        /// <summary>
        /// Sets the project item colors based on hierarchy.
        /// </summary>
        /// <param name="file">The file.</param>
        private void SetProjectItemColorsHierarchy(SourceFile file)
        {
            if (file != null)
            {
                // Callers are matched by SourceFile identity, so only references whose file is
                // loaded can be callers. Callees are matched by qualified name, so they are found
                // even for unloaded references.
                HashSet<SourceFile> callers = file.MainDefinition.GetCallers();
                HashSet<QualifiedName> calleeNames = file.MainDefinition.GetCalleeNames();

                foreach (ProjectItemViewModel item in SortedProjectItems)
                {
                    // Items that are not file references keep whatever colour they had.
                    var sourceFileReference = item.ItemData as SourceFileReference;

                    if (sourceFileReference != null)
                    {
                        bool loaded = sourceFileReference.ReferencedFileLoaded;
                        bool isCaller = loaded && callers.Contains(sourceFileReference.ReferencedFile);
                        bool isCallee = calleeNames.Contains(sourceFileReference.Name);

                        // The order sets precedence: both, then caller, callee, not loaded and
                        // none. For example, an unloaded reference whose name is among the callee
                        // names gets CalleeColor, not NotLoadedColor.
                        if (isCaller && isCallee)
                        {
                            item.Color = BothColor;
                        }
                        else if (isCaller)
                        {
                            item.Color = CallerColor;
                        }
                        else if (isCallee)
                        {
                            item.Color = CalleeColor;
                        }
                        else if (!loaded)
                        {
                            item.Color = NotLoadedColor;
                        }
                        else
                        {
                            item.Color = NoColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the project item colors based on load status.
        /// </summary>
        private void SetProjectItemColorsLoadStatus()
        {
            foreach (ProjectItemViewModel item in SortedProjectItems)
            {
                var sourceFileReference = item.ItemData as SourceFileReference;

                if (sourceFileReference == null)
                {
                    continue;
                }

                if (!sourceFileReference.ReferencedFileLoaded)
                {
                    item.Color = NotLoadedColor;
                }
                else
                {
                    item.Color = NoColor;
                }
            }
        }
        #endregion

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property-change notices are handled; returning false tells the weak event
            // manager the notice was not handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            return false;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SourceFileReference sourceFileReference = sender as SourceFileReference;

            // Notices that arrive before the load completes are ignored, and the listener stays
            // attached.
            if (sourceFileReference.ReferencedFileLoaded)
            {
                // Paints only if this reference is still the awaited one and highlighting is still
                // on; a reference superseded by a newer selection just unsubscribes.
                if (ColorsEnabled && sourceFileReference == _pendingReference)
                {
                    _pendingReference = null;
                    SetProjectItemColorsHierarchy(sourceFileReference.ReferencedFile);
                }

                // Removed once loaded, whether or not painting happened, so each listener added in
                // UpdateProjectItemColors lasts only until its load completes.
                PropertyChangedEventManager.RemoveListener(sourceFileReference, this, string.Empty);
            }
        }
    }
}

/*
 * A project tool-window control that shows the items of a ProjectViewModel and feeds the shell
 * ribbon with content for the selected tree item. MEF sets Host, OnImportsSatisfied builds the
 * view model from it, and the first Loaded event makes that model the DataContext. Selection
 * changes refresh the ribbon and recolour items, while the highlight toggle turns hierarchy
 * colouring on or off. Ribbon content for an unloaded file is deferred: its load is started, and
 * the ribbon is refreshed when the load ends.
 */
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NationalInstruments.Composition;
    using NationalInstruments.Core.Platform.Restricted;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Shell;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using NationalInstruments.SourceModel.Envoys;
    using DragDropEffects = NationalInstruments.Core.Platform.Restricted.DragDropEffects;
    using DragEventArgs = NationalInstruments.Core.Platform.Restricted.DragEventArgs;

    /// <summary>
    /// ProjectWindowControl for Silverlight.
    /// </summary>
    public partial class ProjectWindowControl : UserControl, IProvideToolWindowRibbonContent, IPartImportsSatisfiedNotification
    {
        #region Fields

        /// <summary>
        /// The Project highlight command.
        /// </summary>
        public static readonly RibbonCommand ProjectHighlightCommand = DocumentCommands.CreateRibbonCommand("Highlight Hierarchy", typeof(ProjectWindowControl), "Images/NewProject_32x32.png", "Images/NewProject_16x16.png");
        /// <summary>
        /// Ensures the DataContext is assigned only on the first Loaded event.
        /// </summary>
        private bool _hasLoaded;
        /// <summary>
        /// True between Loaded and Unloaded; selection changes are ignored while it is false.
        /// </summary>
        private bool _loaded;
        private ProjectViewModel _projectViewModel;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectWindowControl" /> class.
        /// </summary>
        public ProjectWindowControl()
        {
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            InitializeComponent();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the selected document.
        /// </summary>
        /// <value>The selected document.</value>
        public Document SelectedDocument { get; set; }

        /// <summary>
        /// The Project model items.
        /// </summary>
        /// <value>The sorted project items.</value>
        public SortedProjectItemsCollection SortedProjectItems
        {
            get
            {
                // Null until OnImportsSatisfied has created the view model.
                if (_projectViewModel != null)
                {
                    return _projectViewModel.SortedProjectItems;
                }

                return null;
            }
        }
        #endregion Properties

        #region Methods

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO"),
        SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal IEnumerable<Control> CreateProjectRibbonContent()
        {
            var retVal = new List<Control>();

            // Used when the tree selection is not a ProjectItemViewModel.
            retVal.Add(new ProjectContextualGroup());

            return retVal;
        }

        internal IEnumerable<Control> CreateRibbonContent(SourceFileReference item)
        {
            var retVal = new List<Control>();

            // A null item yields an empty list rather than null.
            if (item != null)
            {
                var docManager = this.GetEditSite().Host.CompositionContainer.GetExportedValue<IDocumentManager>();
                Document doc = null;

                try
                {
                    // A reference that cannot be bound throws ArgumentException. The exception is
                    // swallowed and leaves doc null, which leads to the fallback group below.
                    doc = docManager.BindDocument(item);
                }
                catch (ArgumentException)
                {
                }

                // Project commands move from the previous document to the new one only when the
                // bound document changes, so through this method at most one document has them
                // connected to this control. An unbound item leaves SelectedDocument null.
                if (SelectedDocument != doc)
                {
                    if (SelectedDocument != null)
                    {
                        SelectedDocument.DisconnectProjectCommands(this);
                    }

                    SelectedDocument = doc;

                    if (SelectedDocument != null)
                    {
                        SelectedDocument.ConnectProjectCommands(this);
                    }
                }

                if (doc != null)
                {
                    var docControls = doc.CreateProjectRibbonContent();

                    if (docControls != null)
                    {
                        retVal.AddRange(docControls);
                    }
                }
                else
                {
                    retVal.Add(new FallbackProjectRibbonGroup(item));
                }
            }

            return retVal;
        }

        private void UpdatedSelectedProjectRibbonTab()
        {
            // With no edit site there is nothing to refresh, so the call does nothing.
            var envoySite = this.GetEditSite();

            if (envoySite != null)
            {
                envoySite.RefreshToolWindowRibbonContextGroup();
            }
        }

        #endregion Methods

        #region IProvideToolWindowRibbonContent Members

        /// <summary>
        /// Creates the ribbon content.
        /// </summary>
        /// <returns>The list of content to contribute.</returns>
        public IEnumerable<Control> CreateRibbonContent()
        {
            var selectedItem = _projectTree.SelectedItem as ProjectItemViewModel;

            // When no project item is selected, a non-null selection of another kind gets the
            // project ribbon and an empty selection gets null.
            if (selectedItem == null)
            {
                if (_projectTree.SelectedItem != null)
                {
                    return CreateProjectRibbonContent();
                }

                return null;
            }

            var item = selectedItem.ItemData as SourceFileReference;

            // An unloaded reference whose last load did not fail starts loading and contributes
            // nothing for now; the callback requests a ribbon refresh when the load ends, whether
            // it succeeded or failed. After a failed load this branch is skipped, and binding is
            // tried directly with the fallback group as a result if it fails.
            if (item != null && !item.ReferencedFileLoaded && !item.LastLoadFailed)
            {
                item.BeginGetSourceFile(
                    Dispatcher,
                    delegate(SourceFile sourceFile, Exception e)
                    {
                        UpdatedSelectedProjectRibbonTab();
                    });

                return null;
            }

            // item is null here when the selected item does not wrap a source file reference, and
            // that yields an empty list.
            return CreateRibbonContent(item);
        }
        #endregion IProvideToolWindowRibbonContent Members

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }
        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when the imports have been satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The view model needs the imported Host, so it can only be built once imports are
            // satisfied.
            _projectViewModel = new ProjectViewModel(Host);
        }
        #endregion IPartImportsSatisfiedNotification Members

        #region Internal Methods

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // OnDragOver reports Copy for any drag over the control.
            DragDrop.AllowDrop(this, true);
            DragDrop.AddDragOverHandler(this, OnDragOver);

            if (!_hasLoaded)
            {
                _hasLoaded = true;
                // Assigned once; later Loaded events keep the same DataContext.
                DataContext = _projectViewModel;
            }

            _loaded = true;
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            _loaded = false;
        }

        #region HandleDragDrop

        private void OnDragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Copy;
        }
        #endregion HandleDragDrop

        #region HandleSelectionChanged

        private void HandleSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Skipped while the control is unloaded.
            if (_loaded)
            {
                UpdatedSelectedProjectRibbonTab();

                var newValue = e.NewValue as ProjectItemViewModel;
                // A new selection that is not a ProjectItemViewModel passes null, which recolours
                // by load status when highlighting is on.
                _projectViewModel.UpdateProjectItemColors(newValue);
            }
        }
        #endregion HandleSelectionChanged

        #region HandleHighlight

        private void HandleHighlightCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var highlightButton = e.Source as RibbonToggleButton;

            // ColorsEnabled is set before updating because UpdateProjectItemColors paints nothing
            // while it is false. Turning it off clears every item's colour at once.
            if (highlightButton.IsChecked)
            {
                _projectViewModel.ColorsEnabled = true;
                _projectViewModel.UpdateProjectItemColors(_projectTree.SelectedItem as ProjectItemViewModel);
            }
            else
            {
                _projectViewModel.ColorsEnabled = false;
                _projectViewModel.ClearProjectItemColors();
            }
        }
        #endregion HandleHighlight

        #endregion Internal Methods
    }
}

/*
 * Hosts the project tree and routes the explorer's commands (new folder, rename, add existing
 * file, remove, delete, edit, copy, cut, paste) to the selected tree item or its project manager.
 * Each CanX handler starts from false and only enables its command when TreeControl.SelectedItem
 * is set and passes that command's checks. On Loaded the control subscribes once to the document
 * manager's property changes. It then builds its view model from the active project's project data
 * manager, creating one inside a transaction when none exists. A change of ActiveProject sets
 * _updateView again and reruns that load step, and the ribbon content offered for the window
 * follows the selected item's envoy.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Interaction logic for ProjectExplorerWindowControl.xaml
    /// </summary>
    public partial class ProjectExplorerWindowControl : UserControl, IProvideToolWindowRibbonContent
    {
        /// <summary>
        /// Starts true so the first Loaded builds the view model. It is cleared once the view model
        /// is built and set again only by an ActiveProject change, so a later Loaded with no
        /// project change leaves DataContext as it is.
        /// </summary>
        private bool _updateView = true;
        /// <summary>
        /// Loaded can fire more than once, for example each time the control returns to the visual
        /// tree. This flag keeps the PropertyChanged subscription to a single handler, so
        /// OnProjectPropertyChanged is not run several times per change.
        /// </summary>
        private bool _didInit;

        public ProjectExplorerWindowControl()
        {
            // Each binding pairs an execute handler with its CanExecute handler, so WPF asks the
            // matching CanX method before a bound key or command source can run the action.
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.NewFolderCommand, OnCreateNewFolder, CanCreateNewFolder));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.RenameItemCommand, OnRenameItem, CanRenameItem));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.AddExistingItemCommand, OnAddExistingItem, CanAddExistingItem));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.RemoveCommand, OnRemove, CanRemove));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.DeleteCommand, OnDelete, CanDelete));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.EditCommand, OnEdit, CanEdit));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.Copy, OnCopy, CanCopy));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.Cut, OnCut, CanCut));
            this.GetCommandBindings().Add(new CommandBinding(ProjectExplorerCommands.Paste, OnPaste, CanPaste));

            // Copy, cut and paste each get two gestures: Ctrl+C or Ctrl+Insert, Ctrl+X or
            // Shift+Delete, and Ctrl+V or Shift+Insert. F2 starts a rename.
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Copy, new KeyGesture(Key.C, ModifierKeys.Control)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Copy, new KeyGesture(Key.Insert, ModifierKeys.Control)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Cut, new KeyGesture(Key.X, ModifierKeys.Control)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Cut, new KeyGesture(Key.Delete, ModifierKeys.Shift)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Paste, new KeyGesture(Key.V, ModifierKeys.Control)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.Paste, new KeyGesture(Key.Insert, ModifierKeys.Shift)));
            this.GetInputBindings().Add(new InputBinding(ProjectExplorerCommands.RenameItemCommand, new KeyGesture(Key.F2)));
            InitializeComponent();
            Loaded += ProjectExplorerWindowLoaded;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanCreateNewFolder(object sender, CanExecuteRoutedEventArgs e)
        {
            // Defaulting to false disables the command whenever nothing is selected.
            e.CanExecute = false;

            if (TreeControl.SelectedItem != null)
            {
                // If this is the root, then anything is allowed, otherwise we need to see if we can create a child
                if (TreeControl.SelectedItem.Parent == null || (TreeControl.SelectedItem.CanHaveChildren && TreeControl.SelectedItem.CanAddChildren))
                {
                    e.CanExecute = true;
                }
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void OnCreateNewFolder(object sender, ExecutedRoutedEventArgs e)
        {
            // Has no null check of its own and relies on CanCreateNewFolder, which enables the
            // command only when an item is selected. The folder is created by the selected item's
            // own ProjectManager, under that item.
            TreeControl.SelectedItem.ProjectManager.CreateNewFolder(TreeControl.SelectedItem);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanRenameItem(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (TreeControl.SelectedItem != null)
            {
                // The selected item alone decides whether it can be renamed.
                e.CanExecute = TreeControl.SelectedItem.CanRename();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void OnRenameItem(object sender, ExecutedRoutedEventArgs e)
        {
            // The rename starts only if the selected item's container has been generated.
            // GetTreeViewItemFromProjectItem walks the tree from the root to find it.
            var viewItem = GetTreeViewItemFromProjectItem(TreeControl.SelectedItem);
            if (viewItem != null)
            {
                // Puts the item's control into its in-place rename state. When no container was
                // found, the command does nothing.
                viewItem.ItemControl.StartRename();
            }
        }

        private void CanAddExistingItem(object sender, CanExecuteRoutedEventArgs e)
        {
            // Uses the same rule as CanCreateNewFolder: the root always accepts a new item, and
            // any other item must both have and accept children.
            e.CanExecute = false;

            if (TreeControl.SelectedItem != null)
            {
                // If this is the root, then anything is allowed, otherwise we need to see if we can create a child
                if (TreeControl.SelectedItem.Parent == null || (TreeControl.SelectedItem.CanHaveChildren && TreeControl.SelectedItem.CanAddChildren))
                {
                    e.CanExecute = true;
                }
            }
        }

        private void OnAddExistingItem(object sender, ExecutedRoutedEventArgs e)
        {
            // The prompt targets the active project's storage manager and reports back through
            // OnAddComplete, so the file is added to the project there and not in this method.
            var documentManager = this.GetDocumentManager();
            var manager = documentManager.ActiveProject.StorageManager;
            // Asks to open one existing file, with import allowed, and not a project file.
            // MultiSelect false is why OnAddComplete reads only the first entry.
            var options = new PromptForStorageNameOptions(null)
            {
                OpenStream = true,
                ForProject = false,
                Title = "Add Existing File...",
                PromptForOpen = true,
                MultiSelect = false,
                AllowImport = true,
                TargetStorageManager = manager
            };

            manager.PromptForStorageName(options, null, OnAddComplete);
        }

        private void OnAddComplete(IEnumerable<FileStreamInfo> files, Exception errorInfo)
        {
            // Does nothing if the prompt reported an error or returned no files, for example when
            // the dialog was cancelled. Count() enumerates the sequence to check that it is not
            // empty.
            if (errorInfo == null && files.Count() != 0)
            {
                var documentManager = this.GetDocumentManager();
                Project project = documentManager.ActiveProject;
                // Adding the file to the project and creating its tree item happen inside one
                // transaction, so both are committed together by the Commit below.
                var transaction = project.TransactionManager.BeginTransaction("Add Existing Item", TransactionPurpose.User);

                DefinitionReference newFile = project.AddFile(files.First());

                // DataContext holds the ProjectManager set in UpdateViewModel, so the tree item is
                // created in the manager the tree is showing.
                ProjectManager manager = DataContext as ProjectManager;
                ProjectExplorerItem item = TreeControl.SelectedItem;
                // The new item goes under the selected item, or under the root when nothing is
                // selected. The chosen parent is expanded so the added file is visible.
                if (item != null)
                {
                    manager.CreateProjectItem(newFile, item);
                    item.Expanded = true;
                }
                else
                {
                    manager.CreateProjectItem(newFile, manager.Root);
                    manager.Root.Expanded = true;
                }

                transaction.Commit();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanRemove(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (TreeControl.SelectedItem != null)
            {
                // Type-filtered folders cannot be removed, even though they have a parent and an
                // envoy.
                var isTypeFilteredFolder = false;
                ProjectFolderItem folder = TreeControl.SelectedItem as ProjectFolderItem;
                if (folder != null)
                {
                    isTypeFilteredFolder = (folder.ContainerType == ProjectFolderContainerType.TypeFilteredFolder);
                }

                // The root (no parent) and items without an envoy are never removable.
                if (TreeControl.SelectedItem.Parent != null && TreeControl.SelectedItem.Envoy != null && !isTypeFilteredFolder)
                {
                    e.CanExecute = true;
                }
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void OnRemove(object sender, ExecutedRoutedEventArgs e)
        {
            // Checks the selection and envoy again because this handler can run apart from a
            // CanRemove result.
            if (TreeControl.SelectedItem != null && TreeControl.SelectedItem.Envoy != null)
            {
                TreeControl.SelectedItem.Remove();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (TreeControl.SelectedItem != null)
            {
                // Delete is offered only for source file references. The referenced file must be
                // loaded, and the active project must return a document for it; folders and other
                // envoys stay disabled.
                SourceFileReference fileReference = TreeControl.SelectedItem.Envoy as SourceFileReference;
                if (fileReference != null)
                {
                    if (fileReference.ReferencedFileLoaded)
                    {
                        var document = TreeControl.SelectedItem.ProjectManager.ProjectDataManager.DocumentManager.ActiveProject.GetDocument(fileReference.ReferencedFile);
                        if (document != null)
                        {
                            e.CanExecute = true;
                        }
                    }
                }
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            if (TreeControl.SelectedItem != null && TreeControl.SelectedItem.Envoy != null)
            {
                // Include defaults to true. A bool command parameter overrides it, and a parameter
                // of any other type is ignored.
                var include = true;
                // A boolean parameter decides whether the element is included
                if (e.Parameter is bool)
                {
                    include = (bool)e.Parameter;
                }
                TreeControl.SelectedItem.Delete(include);
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (TreeControl.SelectedItem != null)
            {
                // We don't actually know what the file is that needs to be opened here.  It could be project items or folders or in-memory files, so just set CanExecute to true here
                if (TreeControl.SelectedItem.Parent != null && !(TreeControl.SelectedItem is ProjectFolderItem) && (TreeControl.SelectedItem.Envoy != null))
                {
                    e.CanExecute = true;
                }
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            // Opening the document is left to the item, since the handler cannot tell what kind of
            // file it is.
            if (TreeControl.SelectedItem != null && TreeControl.SelectedItem.Envoy != null)
            {
                TreeControl.SelectedItem.EditDocument();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            // Like the other clipboard handlers, this one decides through the selected item's own
            // CanCopy, CanCut or CanPaste, which for folders may be a folder-specific service.
            e.CanExecute = false;

            if (TreeControl.SelectedItem != null)
            {
                e.CanExecute = TreeControl.SelectedItem.CanCopy();
            }
            // Marking the query handled stops it from routing further, so clipboard gestures
            // inside this window are decided here even when the result is false.
            e.Handled = true;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            if (TreeControl.SelectedItem != null)
            {
                TreeControl.SelectedItem.OnCopy();
            }
            // Handled is set even with no selection, so the copy command never continues to an
            // outer handler.
            e.Handled = true;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            if (TreeControl.SelectedItem != null)
            {
                e.CanExecute = TreeControl.SelectedItem.CanCut();
            }
            e.Handled = true;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            if (TreeControl.SelectedItem != null)
            {
                TreeControl.SelectedItem.OnCut();
            }
            e.Handled = true;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            if (TreeControl.SelectedItem != null)
            {
                e.CanExecute = TreeControl.SelectedItem.CanPaste();
            }
            e.Handled = true;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            if (TreeControl.SelectedItem != null)
            {
                TreeControl.SelectedItem.OnPaste();
            }

            e.Handled = true;
        }

        private void ProjectExplorerWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribes once, for the first Loaded only. Later Loaded events go straight to the
            // _updateView check.
            if (!_didInit)
            {
                _didInit = true;
                // The document manager is cast to INotifyPropertyChanged so ActiveProject changes
                // can trigger a rebuild.
                var documentManager = this.GetDocumentManager();
                ((INotifyPropertyChanged)documentManager).PropertyChanged += OnProjectPropertyChanged;
            }
            if (_updateView)
            {
                // Cleared before the rebuild, so a Loaded event firing during it does not rebuild
                // a second time.
                _updateView = false;
                var documentManager = this.GetDocumentManager();
                // Looks for an existing project data manager item in the active project. If none
                // exists, a new manager is created inside a committed transaction.
                var projectItem = documentManager.ActiveProject.FindProjectDataManagerProjectItem();
                ProjectDataManager projectDataManager = null;
                if (projectItem != null)
                {
                    // If the item's definition is not a ProjectDataManager, this stays null and
                    // the view model is left unchanged.
                    projectDataManager = projectItem.Definition as ProjectDataManager;
                }
                else
                {
                    var transaction = documentManager.ActiveProject.TransactionManager.BeginTransaction("Create a new project data manager", TransactionPurpose.User);
                    projectDataManager = ProjectExplorerInitialization.CreateProjectDataManager(documentManager.ActiveProject);
                    transaction.Commit();
                }

                if (projectDataManager != null)
                {
                    UpdateViewModel(projectDataManager);
                }
            }
        }

        /// <summary>
        /// Called whenever the Project Explorer window is shown after a project data manager has been loaded.
        /// </summary>
        /// <param name="dataManager">The project data manager to associate with the Project Explorer window.</param>
        internal void UpdateViewModel(ProjectDataManager dataManager)
        {
            // Swapping DataContext rebinds the tree to the new project's manager, which
            // OnAddComplete also reads back.
            DataContext = dataManager.ProjectManager;

            // We want to be sure that the Root item is expanded so we can select something, so just force the expansion state to true.
            dataManager.ProjectManager.Root.Expanded = true;
        }

        private void OnProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an ActiveProject change causes a rebuild, and other property changes are
            // ignored. The load handler is called directly with null event args, which it does not
            // read.
            if (e.PropertyName == "ActiveProject")
            {
                _updateView = true;
                ProjectExplorerWindowLoaded(sender, null);
            }
        }

        internal ProjectTreeViewItem GetTreeViewItemFromProjectItem(ProjectExplorerItem projectItem)
        {
            if (projectItem != null)
            {
                // Builds the path from the root down to the item by inserting each ancestor at the
                // front. For item C under B under root A, the list becomes [A, B, C].
                var projectItems = new List<ProjectExplorerItem>();
                while (projectItem != null)
                {
                    projectItems.Insert(0, projectItem);
                    projectItem = projectItem.Parent;
                }

                // The first container comes from the TreeView's own generator, since only the root
                // level is generated there. Each later level is looked up in the previous
                // container's generator.
                TreeViewItem treeViewItem = TreeControl.TreeView.ItemContainerGenerator.ContainerFromItem(projectItems.First()) as TreeViewItem;
                projectItems.RemoveAt(0);

                foreach (var item in projectItems)
                {
                    // ContainerFromItem returns null when a level has not generated its
                    // containers, for example while it is collapsed. The walk then stops and the
                    // result is null.
                    if (treeViewItem == null)
                    {
                        break;
                    }
                    treeViewItem = treeViewItem.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                }

                // The result is null if any container on the path was missing, or if the final
                // container is not a ProjectTreeViewItem.
                return treeViewItem as ProjectTreeViewItem;
            }

            return null;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // When an item is selected, a left-button press clears the selection and marks the
            // event handled, which stops that press from routing any further. With no selection
            // the press passes through.
            var projectItem = TreeControl.SelectedItem;
            if (projectItem != null)
            {
                projectItem.IsSelected = false;
                e.Handled = true;
            }
        }

        private IEnumerable<Control> CreateRibbonContent(Envoy item)
        {
            // The document manager is taken from the edit site host's composition container, which
            // also supplies the host for the file ribbon group.
            var host = DocumentEditSite.GetEditSite(this).Host;
            var documentManager = host.CompositionContainer.GetExportedValue<IDocumentManager>();
            // These two groups are always present: one for the envoy's project item in the active
            // project's manager, and one for file actions.
            var list = new List<Control>
            {
                new ProjectExplorerRibbonGroup(documentManager.ActiveProject.GetProjectManager(), item.GetProjectItem()),
                new ProjectExplorerFileRibbonGroup(DocumentEditSite.GetEditSite(this).Host)
            };

            // For a source file reference whose file is loaded and found as a document, that
            // document's own project ribbon controls are appended after the two standard groups.
            var fileReference = item as SourceFileReference;
            if (fileReference != null)
            {
                Document referencedFile = null;
                if (fileReference.ReferencedFileLoaded)
                {
                    referencedFile = documentManager.ActiveProject.GetDocument(fileReference.ReferencedFile);
                }

                if (referencedFile != null)
                {
                    var projectRibbonContent = referencedFile.CreateProjectRibbonContent();
                    // A document may return null for its ribbon content, and then nothing is
                    // added.
                    if (projectRibbonContent != null)
                    {
                        foreach (var control in projectRibbonContent)
                        {
                            list.Add(control);
                        }
                    }
                }
            }

            return list;
        }

        public IEnumerable<Control> CreateRibbonContent()
        {
            // With no selection, an empty list is returned so the ribbon shows no explorer
            // content.
            if (TreeControl.SelectedItem != null)
            {
                return CreateRibbonContent(TreeControl.SelectedItem.Envoy);
            }
            return new List<Control>();
        }
    }
}

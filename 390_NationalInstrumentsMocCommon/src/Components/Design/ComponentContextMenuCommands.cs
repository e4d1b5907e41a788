using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using PlatformFrameworkStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Holds commands used in component context menu
    /// </summary>
    public static class ComponentContextMenuCommands
    {
        #region Commands
        /// <summary>
        /// Command definition for the AddNewMenu, which is used to encapsulate the behavior of the section of the
        /// context menu containing all of the "AddNew" commands.
        /// </summary>
        internal static readonly ICommandEx AddNewMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "NI.ComponentEditor.AddNew",
            LabelTitle = LocalizedStrings.Commands_AddNewMenuTitle,
            Weight = 0.11
        };

        /// <summary>
        /// Adds the commands for adding a new file to a component.
        /// </summary>
        /// <param name="context">The command context for the document commands</param>
        /// <param name="componentViewModel">The component view model with the document being edited.  May be null</param>
        /// <param name="menuParent">The parent command for the new commands</param>
        internal static void AddNewFileCommands(ICommandPresentationContext context, ComponentViewModel componentViewModel, ICommandEx menuParent)
        {
            foreach (var command in ComponentViewModelHelpers.GetCommandsForAddNewDocumentToComponent(
                componentViewModel, menuParent))
            {
                context.Add(command);
            }
        }

        /// <summary>
        /// Command definition for "Add Namespace" in the single node component table's context menu.
        /// </summary>
        internal static readonly ICommandEx AddNamespaceCommand = new ShellRelayCommand(
            ComponentCommands.HandleAddNamespace,
            ComponentCommands.CanAddContent)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:AddNamespace",
            LabelTitle = LocalizedStrings.Commands_AddNewNamespace,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ComponentContextMenuCommands), "Resources\\NamespaceClosed_40x40.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ComponentContextMenuCommands), "Resources\\NamespaceClosed_16x16.png"),
            Weight = 0.13
        };

        /// <summary>
        /// Command definition for "Delete Content" in the component table's context menu.
        /// </summary>
        public static readonly ICommandEx DeleteComponentContentCommand = new ShellRelayCommand(
            HandleDeleteComponentContent,
            CanDeleteComponentContent)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:DeleteComponentContent",
            LabelTitle = LocalizedStrings.Commands_DeleteComponentContent,
            Weight = 0.42
        };

        internal static async Task DeleteSelectedItemsAsync(List<ComponentSourceTableRowViewModel> selectedRowViewModels, DocumentEditSite site)
        {
            var result = (MessageBoxResult)NIMessageBox.Show(LocalizedStrings.ComponentEditor_DeleteFiles, LocalizedStrings.Commands_DeleteComponentContent, NIMessageBoxButton.OKCancel);

            // OK and Yes are both accepted as confirmation, so either result mapping from the
            // message box proceeds with the delete. Cancel and anything else leave the files
            // untouched.
            if (result == MessageBoxResult.OK || result == MessageBoxResult.Yes)
            {
                // First() throws on an empty list. The enable check refuses an empty selection,
                // and the handler passes only a non-empty list of rows whose envoy is not already
                // deleted.
                var rootEnvoyOperatedOn = selectedRowViewModels.First().EnvoyForRow!.EnvoyManager;
                var envoysToDelete = new List<Envoy>();
                var storagePathsToDelete = new List<string>();

                foreach (var rowViewModel in selectedRowViewModels)
                {
                    var selectedEnvoy = rowViewModel.EnvoyForRow!;
                    if (rowViewModel is NamespaceRowViewModel)
                    {
                        // The directory comes from the envoy manager of the first selected row.
                        // All selected rows are assumed to belong to the same component, so this
                        // root is computed again for each namespace row without changing.
                        var rootDir = StorageManagerHelpers.GetStorageManager(rootEnvoyOperatedOn.ReferencingEnvoy).GetDirectory(rootEnvoyOperatedOn.StoragePath);
                        var metaData = selectedEnvoy.Name.Last;
                        var calculatedPath = ComponentPathUtilities.CalculateComponentMemberStoragePath(selectedEnvoy, rootDir, metaData);

                        storagePathsToDelete.Add(calculatedPath);
                    }
                    else
                        envoysToDelete.Add(selectedEnvoy);
                }

                using (site.SetBusy())
                {
                    // Namespaces are deleted by storage path because a namespace row maps to a
                    // directory computed from the component root, while every other row is deleted
                    // through its envoy. Both lists go to a single call, so one operation covers
                    // the mixed selection.
                    await ProjectItemFileHelpers.DeleteAsync(envoysToDelete, storagePathsToDelete, site);
                }
            }
        }

        private static bool CanDeleteComponentContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (site.ActiveDocument is ComponentDocument document)
            {
                // The delete is refused if any selected row is the component's root namespace, or
                // if the document is locked. The lock test sits inside the per-row lambda, so it
                // is checked once for each row.
                var viewModels = document.GetComponentSourceTableRowViewModels(false);
                // Delete menu should be disabled when we don't have anything selected, when the component is locked or when the table selection is the root namespace.
                if (viewModels.IsEmpty() || viewModels.Any(vm => (vm.ComponentDefinition.RootNamespace == vm.EnvoyForRow) || document.IsDocumentLocked()))
                    return false;

                return true;
            }
            return false;
        }

        private static void HandleDeleteComponentContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Rows whose envoy is already deleted are filtered out so they are not deleted a
            // second time; when none is left there is nothing to delete. The task is started and
            // not awaited, so the menu handler returns at once.
            var rowsToDelete = (site.ActiveDocument as ComponentDocument)!.GetComponentSourceTableRowViewModels(false)
                 .Where(vm => !vm.EnvoyForRow!.IsDeleted).ToList();
            if (rowsToDelete.Count == 0)
            {
                return;
            }

            AsyncHelpers.IgnoreAwait(DeleteSelectedItemsAsync(rowsToDelete, site));
        }

        internal static void HandleAddNewFileToNamespace(ICommandParameter parameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            // Get the component definition so the item can be added to a namespace within the component.
            if (documentEditSite.ActiveDocument is ComponentDocument document)
            {
                var element = document.GetComponentSourceTableRowViewModels(false);

                var componentDefinition = document.ComponentDefinition;

                // The target namespace is derived from the current table selection and the
                // component definition.
                var parentEnvoy = ComponentViewModelHelpers.GetNamespaceToAddToBasedOnSelectedItems(element, componentDefinition);

                AddNewFile(parameter, componentDefinition, parentEnvoy);
            }
        }

        private static void AddNewFile(ICommandParameter parameter, ComponentDefinition componentDefinition, Envoy parentEnvoy)
        {
            // The parameter must be the lazy file-type export supplied by the add-new commands.
            // Any other value causes the cast to throw.
            var model = (Lazy<IFileType, IFileTypeInfo>)parameter.Parameter!;
            var fileExtension = model.Metadata.FileExtension;

            var defaultFileName = model.Metadata.DefaultFileName;
            // The extension is appended only when it is missing, so a default name such as "Name"
            // with ".ext" becomes "Name.ext" and is never "Name.ext.ext". The comparison uses the
            // default culture-sensitive, case-sensitive EndsWith.
            if (!defaultFileName.EndsWith(fileExtension))
            {
                defaultFileName += fileExtension;
            }

            // Create an item name
            var createInfo = EnvoyCreateInfo.CreateForNew(
                model.Metadata.ModelDefinitionType,
                new QualifiedName(defaultFileName),
                NameUniqueness.Unique);

            ILockedSourceFile lockedFile;
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction(
                "Add new file to component", TransactionPurpose.UserInitiated))
            {
                lockedFile = model.Value.AddNewEnvoy(parentEnvoy, createInfo);
                // The tag is added before Commit so that it travels with this transaction.
                // Listeners can then put the new item's document tab into rename mode.
                NotifyProjectItemToSelectDocumentTabForRename(transaction);
                transaction.Commit();
            }

            EditDocumentInfo info = new EditDocumentInfo()
            {
                ActivateExistingMode = ActivateExistingMode.Activated
            };
            // The file is opened after the transaction has committed, and the lock is released
            // only after Edit returns. If Edit throws, lockedFile is not disposed.
            lockedFile.Envoy.Edit(info);
            lockedFile.Dispose();
        }

        private static void NotifyProjectItemToSelectDocumentTabForRename(IActiveTransaction transaction)
        {
            ((NationalInstruments.Restricted.SourceModel.ITagCollectionOwner)transaction).AddTag(new BasicTag(TransactionTagNames.RenameProjectItemInDocumentTabTag));
        }

        /// <summary>
        /// Command definition for "Exclude File" in the single node component table's context menu.
        /// </summary>
        internal static readonly ICommandEx ExcludeFromProjectCommand = new ShellRelayCommand(
            HandleExcludeFromProject,
            CanExcludeFromProject)
        {
            UniqueId = "NI.ComponentEditor.ExcludeFromProject",
            LabelTitle = PlatformFrameworkStrings.ProjectExplorerCommands_RemoveFromProject,
            Weight = 0.41
        };

        /// <summary>
        /// Check to see before excluding from project that all selected items can be removed from the project
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The document context</param>
        private static bool CanExcludeFromProject(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The first ToList takes a snapshot of the active selection. The final Select is lazy,
            // so the lookups run again for both Any and All.
            var projectItemViewModels = site.ActiveSelection.ToList()
                .Select(viewModel => (viewModel as ComponentSourceTableRowViewModel)?.EnvoyForRow)
                .WhereNotNull()
                .ToList()
                .Select(envoy => ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(envoy, site));

            if (projectItemViewModels.Any())
            {
                // Every selected row must resolve to a project item that allows removal. A single
                // row without a project item disables the whole command.
                return projectItemViewModels.All(viewModel => viewModel != null && viewModel.CanRemoveFromProject);
            }
            return false;
        }

        /// <summary>
        /// Check to see before opening editor
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The document context</param>
        private static bool CanOpenEditor(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (site.ActiveDocument is ComponentDocument document)
            {
                var viewmodels = document.GetComponentSourceTableRowViewModels(false);

                // Get at least one file reference or support file row view models because they are the only ones
                // that can be opened in a separate editor.
                return viewmodels.Any(row =>
                    row is FileReferenceRowViewModel || row is SupportFileRowViewModel);
            }
            return false;
        }

        /// <summary>
        /// Command definition for "Open Editor" in the component table's context menu.
        /// </summary>
        internal static readonly ICommandEx OpenEditorCommand = new ShellRelayCommand(
            HandleOpenEditor,
            CanOpenEditor)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:OpenEditorCommand",
            LabelTitle = PlatformFrameworkStrings.ProjectExplorerCommands_Open,
            Weight = 0.01
        };

        /// <summary>
        /// Check to see before showing the file in the File Explorer
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The document context</param>
        private static bool CanShowInFileExplorer(
            ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var projectItemViewModel = GetProjectItemViewModelForFileExplorerOpen(site);

            // The project item must exist, its storage must support file browsing, the project
            // must have been saved at least once, and the item must be present on disk.
            return projectItemViewModel?.StorageManager is { SupportsFileBrowsing: true }
                && !projectItemViewModel.ProjectExplorerViewModel!.Project.IsNewAndUnsaved
                && projectItemViewModel.ExistsOnDisk;
        }

        /// <summary>
        /// Command definition for "Show in File Explorer" in the component table's context menu.
        /// </summary>
        internal static readonly ICommandEx ShowInFileExplorerCommand = new ShellRelayCommand(
            HandleShowInFileExplorer,
            CanShowInFileExplorer)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:ShowInFileExplorerCommand",
            LabelTitle = ProjectExplorerCommands.ShowInFileExplorerCommandLabel,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/FindInFileExplorer_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/FindInFileExplorer_16x16.png"),
            UIType = "button",
            Weight = 0.21
        };

        /// <summary>
        /// Any exception while evaluating the selection, such as a selected item that is not a
        /// component table row failing the cast, disables the command instead of propagating. An
        /// empty selection passes All and enables it.
        /// </summary>
        private static bool CanDuplicateRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            try
            {
                var rowViewModels = site.ActiveSelection.Cast<ComponentSourceTableRowViewModel>().WhereNotNull();
                return rowViewModels.All(rowViewModel =>
                {
                    var viewModel = ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(rowViewModel.EnvoyForRow!, site);
                    return viewModel != null && ProjectExplorerViewModelUtilities.CanDuplicate(viewModel);
                });
            }
            catch
            {
                return false;
            }
        }

        private static ProjectItemViewModel? GetProjectItemViewModelForFileExplorerOpen(DocumentEditSite site)
        {
            var selection = site.ActiveSelection.ToList();
            Envoy? envoyForRow = null;

            // If nothing is selected, we didn't start with the component table to find the file. We assume that somehow
            // we're coming from the project explorer root. Use the root envoy of the component definition so we can
            // select the root node in the project explorer.
            if (selection.Count == 0)
            {
                envoyForRow = ((site.ActiveDocument as ComponentDocument)?.Definition as ComponentDefinition)?.ReferencingEnvoy;
            }
            // If the selection is 1, then something in the component table has been selected. Ensure that it is either a namespace
            // or the root namespace where we choose the root component before actually finding the project item. This logic assumes
            // that the only item in the selection at the time is exactly the one that was right clicked upon.
            else if (selection.Count == 1)
            {
                if (selection[0] is ComponentSourceTableRowViewModel row)
                {
                    envoyForRow = row.EnvoyForRow;

                    // Selecting the root namespace maps to the component itself, so that the
                    // component's own project item is shown rather than a namespace folder.
                    if (row is NamespaceRowViewModel && envoyForRow == row.ComponentDefinition.RootNamespace)
                    {
                        envoyForRow = row.ComponentDefinition.ReferencingEnvoy;
                    }
                }
            }

            return envoyForRow != null ? ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(envoyForRow, site) : null;
        }

        private static void HandleDuplicateRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(HandleDuplicateRowContentAsync(parameter, host, site));
        }

        private static async Task HandleDuplicateRowContentAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = site.ActiveDocument as ComponentDocument;
            if (site.GetProjectExplorerViewModelFromEditSite() is { } viewModel)
            {
                // Get all of the selected project item view models which can be duplicated
                var projectItemViewModelsToRename = new List<ProjectItemViewModel>();

                // Only rows whose project item allows duplication are passed on. Rows that cannot
                // be duplicated are skipped silently rather than aborting the whole operation.
                foreach (var row in document.GetComponentSourceTableRowViewModels(false))
                {
                    if (ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(row.EnvoyForRow!, site) is { } projectItemViewModel
                        && ProjectExplorerViewModelUtilities.CanDuplicate(projectItemViewModel))
                    {
                        projectItemViewModelsToRename.Add(projectItemViewModel);
                    }
                }

                IEnumerable<ProjectItemViewModel> duplicatedProjectItems;

                using (site.SetBusy())
                {
                    duplicatedProjectItems = await viewModel.Project.DuplicateSelectedProjectItemsAsync(projectItemViewModelsToRename);
                }

                // When several items are duplicated, only the last copy is opened in an editor.
                if (duplicatedProjectItems.Any())
                {
                    // Open the document of the last copy
                    duplicatedProjectItems.Last().EditDocument(EditDocumentInfo.InitialCreation);
                }
            }
        }

        private static void HandleExcludeFromProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(HandleExcludeFromProjectAsync(parameter, host, site));
        }

        private static async Task HandleExcludeFromProjectAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Get all of the selected envoys
            var envoysToRemove = (site.ActiveDocument as ComponentDocument)!.GetComponentSourceTableRowViewModels(false)
                .Select(row => row.EnvoyForRow!).ToList();

            // An empty selection does nothing and never shows the busy indicator.
            if (envoysToRemove.Any())
            {
                using (site.SetBusy())
                {
                    await ProjectItemFileHelpers.RemoveAsync(envoysToRemove, site);
                }
            }
        }

        private static ISet<Document> GetAllDocumentsForEnvoys(IDocumentManager documentManager, IList<Envoy> selectedEnvoys)
        {
            var documentsInUse = new HashSet<Document>();

            // Documents bound to linked envoys are collected as well as those of the selected
            // envoys. The HashSet removes a document that is reached through more than one envoy.
            foreach (var envoy in selectedEnvoys.Concat(selectedEnvoys.SelectMany(e => e.LinkedEnvoys)))
            {
                var document = documentManager.GetAlreadyBoundDocument(envoy);
                if (document != null)
                {
                    documentsInUse.Add(document);
                }
            }

            return documentsInUse;
        }

        private static readonly EditDocumentInfo 
            _openFileInBackground = new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.Activated,
                FocusMode = ActivationFocusMode.DocumentOnly
            };

        private static readonly EditDocumentInfo _openFileInForeground = new EditDocumentInfo
        {
            ActivateExistingMode = ActivateExistingMode.Activated
        };

        private static void HandleOpenEditor(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            using (site.SetBusy())
            {
                // Get all of the selected row view models that can be opened.
                var rowViewModels = (site.ActiveDocument as ComponentDocument)!.GetComponentSourceTableRowViewModels(false);
                // The first opened file is activated in the foreground and every later one is
                // opened in the background, so focus lands on the first. Each open is
                // fire-and-forget, and so the busy scope ends before the editors finish loading.
                bool openInForeground = true;
                foreach (var rowViewModel in rowViewModels)
                {
                    if (rowViewModel is SupportFileRowViewModel || rowViewModel is FileReferenceRowViewModel)
                    {
                        AsyncHelpers.IgnoreAwait(rowViewModel.ComponentItemRowContent.EnvoyForRow!.TryEditAsync(
                                openInForeground
                                    ? _openFileInForeground
                                    : _openFileInBackground));
                        openInForeground = false;
                    }
                }
            }
        }
        #endregion

        #region Rename
        /// <summary>
        /// Command definition for "Rename Content" in the component table's context menu.
        /// </summary>
        internal static readonly ICommandEx RenameRowContentCommand = new ShellRelayCommand(
            HandleRenameRowContent,
            CanRenameRowContent)
        {
            UniqueId = "NI.ComponentEditor.RenameRowContent",
            LabelTitle = LocalizedStrings.Commands_RenameComponentRow,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Rename_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "ProjectExplorer/Images/Rename_16x16.png"),
            Weight = 0.71
        };

        /// <summary>
        /// Command definition for "Duplicate Content" in the component table's context menu.
        /// </summary>
        internal static readonly ICommandEx DuplicateComponentContentCommand = new ShellRelayCommand(
            HandleDuplicateRowContent,
            CanDuplicateRowContent)
        {
            UniqueId = "NI.ComponentEditor.DuplicateRowContent",
            LabelTitle = LocalizedStrings.Commands_DuplicateComponentRow,
            Weight = 0.7
        };

        private static void HandleRenameRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The Rename operation can only be done on a single item.
            if (site.ActiveSelection.FirstOrDefault() is ComponentSourceTableRowViewModel row)
            {
                // Column 1 is the cell that is put into edit mode for the rename. Only the first
                // selected row is used, and any other selected rows are ignored.
                var index = new TableIndex(row.GetTreebleRowIndex(), 1);
                ((ComponentDocumentEditControl)site.ActiveDocumentEditor)._sct.ScrollToAndEditCell(index);
            }
        }

        /// <summary>
        /// Whether or not to enable the rename context menu command.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The document context</param>
        private static bool CanRenameRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The Rename operation can only be done on a single item currently.
            if (site.ActiveSelection.FirstOrDefault() is ComponentSourceTableRowViewModel row)
            {
                // With a component definition, renaming is allowed as long as the component is not locked.
                var componentDefinition = row.ComponentDefinition;
                // A row with a component definition is renameable whenever the component is not
                // locked. The primary-column test applies only to rows without a definition.
                if (componentDefinition != null)
                {
                    return !componentDefinition.IsDocumentLocked();
                }
                // If we don't have a component definition, then determine if the selected row contains the primary
                // column that you can rename (e.g. Component Path)
                var columnDescriptor = row.ComponentItemRowContent.DataSource.PrimarySortDescription.ColumnDescriptor;
                if (columnDescriptor != null)
                {
                    return columnDescriptor
                        == row.ComponentItemRowContent.DataSource.ComponentPathColumnDescriptor;
                }
            }
            return false;
        }
        #endregion

        private static void HandleShowInFileExplorer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var projectItemViewModel = GetProjectItemViewModelForFileExplorerOpen(site);
            // This path is reached only when the enable check has found a non-null item.
            // ExistsOnDisk is tested again because the file may have gone since that check.
            if (projectItemViewModel!.ExistsOnDisk)
            {
                ProjectExplorerViewModelUtilities.ShowInFileExplorer(projectItemViewModel);
            }
        }

        internal static readonly ICommandEx ImportFileCommand = new ShellRelayCommand(
            ComponentCommands.HandleImportFile,
            ComponentCommands.CanImportFiles)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:ImportFile",
            LabelTitle = LocalizedStrings.Commands_ImportFile,
            Weight = 0.12
        };
    }
}

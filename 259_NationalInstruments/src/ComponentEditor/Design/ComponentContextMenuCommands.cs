/*
 * Defines the context-menu commands of the component editor's source table as static command
 * objects, each pairing a handler with a can-execute check that receives the command parameter,
 * composition host and DocumentEditSite. The checks and handlers read the selected rows either
 * through ComponentViewModelHelpers.GetComponentSourceTableRowViewModels on the active
 * ComponentDocument or directly from site.ActiveSelection, and map rows to project items with
 * FindProjectItemViewModelForComponentItemEnvoy. Deletion, exclusion, opening and duplication
 * start asynchronous project-item work, and most of it is handed to AsyncHelpers.IgnoreAwait
 * rather than awaited. The only shared state is two static EditDocumentInfo instances reused by
 * every open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.Restricted;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides static commands related to component extensions.
    /// </summary>
    public static class ComponentContextMenuCommands
    {
        /// <summary>
        /// Adds the menu parent and its add new component item commands to the param given.
        /// </summary>
        internal static void AddNewFileCommands(ICommandPresentationContext context, ComponentViewModel componentViewModel, ICommandEx menuParent)
        {
            // The helper builds the add-new-document commands under the given parent, and each is
            // added to the presentation context in the order the helper yields them.
            foreach (var command in ComponentViewModelHelpers.GetCommandsForAddNewDocumentToComponent(componentViewModel, menuParent))
            {
                context.Add(command);
            }
        }

        #region Add New
        /// <summary>
        /// The handler is a no-op, so this command does nothing when invoked and only serves as a
        /// menu label under which other items can be grouped.
        /// </summary>
        public static readonly ICommandEx AddNewMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "NI.ComponentEditor.AddNew",
            LabelTitle = LocalizedStrings.Commands_AddNewMenuTitle,
            Weight = 0.11,
        };
        #endregion

        #region Add Namespace
        /// <summary>
        /// Both the handler and the enable check live in ComponentCommands; this field only fixes
        /// the identity, label, icons and weight.
        /// </summary>
        internal static readonly ICommandEx AddNamespaceCommand = new ShellRelayCommand(
            ComponentCommands.HandleAddNamespace,
            ComponentCommands.CanAddContent)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:AddNamespace",
            LabelTitle = LocalizedStrings.Commands_AddNewNamespace,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentContextMenuCommands), @"Resources\NamespaceClosed_40x40.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentContextMenuCommands), @"Resources\NamespaceClosed_16x16.png"),
            Weight = 0.13
        };
        #endregion

        #region Import File
        /// <summary>
        /// As with the namespace command, behavior comes from ComponentCommands and this field
        /// supplies identity, label and weight only.
        /// </summary>
        internal static readonly ICommandEx ImportFileCommand = new ShellRelayCommand(
            ComponentCommands.HandleImportFile,
            ComponentCommands.CanImportFiles)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:ImportFile",
            LabelTitle = LocalizedStrings.Commands_ImportFile,
            Weight = 0.12
        };
        #endregion

        #region Delete Content

        /// <summary>
        /// Delete either the selected component or namespace and their child files.
        /// </summary>
        internal static readonly ICommandEx DeleteComponentContentCommand = new ShellRelayCommand(
           HandleDeleteComponentContent,
           CanDeleteComponentContent)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:DeleteComponentContent",
            LabelTitle = LocalizedStrings.Commands_DeleteComponentContent,
            Weight = 0.42
        };

        /// <summary>
        /// Deletes the selected component namespace or file.
        /// </summary>
        internal static void DeleteSelectedItems(
            List<ComponentSourceTableRowViewModel> selectedRowViewModels,
            DocumentEditSite site)
        {
            // Asks for confirmation first; any result other than OK or Yes, such as Cancel or
            // closing the box, leaves everything untouched.
            var result = NIMessageBox.Show(
                LocalizedStrings.ComponentEditor_DeleteFiles,
                LocalizedStrings.Commands_DeleteComponentContent,
                NIMessageBoxButton.OKCancel);

            if (result == MessageBoxResult.OK || result == MessageBoxResult.Yes)
            {
                // The list must be non-empty because First() is read before the loop;
                // HandleDeleteComponentContent returns early on an empty list. The first row's
                // envoy manager supplies the parent directory for every namespace row.
                var envoyManager = selectedRowViewModels.First().EnvoyForRow.EnvoyManager;
                List<Envoy> envoysToBeDeleted = new List<Envoy>();
                List<string> pathsToBeDeleted = new List<string>();
                foreach (var componentSourceTableRowViewModel in selectedRowViewModels)
                {
                    var envoyForRow = componentSourceTableRowViewModel.EnvoyForRow;

                    // Namespace rows are deleted by storage path rather than by envoy, so they go
                    // to a separate list and skip the envoy list via continue.
                    if (componentSourceTableRowViewModel is NamespaceRowViewModel)
                    {
                        // The parent directory comes from the storage manager of the envoy
                        // manager's referencing envoy, applied to that manager's storage path.
                        string storagePathOfParentEnvoy = StorageManagerHelpers.GetStorageManager(envoyManager.ReferencingEnvoy).GetDirectory(envoyManager.StoragePath);
                        string nameOfNamespace = envoyForRow.Name.Last;
                        // The namespace's directory is derived from the namespace envoy, the
                        // parent directory and the last segment of its qualified name.
                        string componentMemberStoragePath = ComponentExtensions.CalculateComponentMemberStoragePath(envoyForRow, storagePathOfParentEnvoy, nameOfNamespace);

                        pathsToBeDeleted.Add(componentMemberStoragePath);
                        continue;
                    }
                        
                    envoysToBeDeleted.Add(envoyForRow);
                }

                // Envoys and namespace paths are deleted in one call; the task is not awaited, so
                // this method returns before the deletion finishes.
                AsyncHelpers.IgnoreAwait(ProjectItemFileHelpers.DeleteAsync(envoysToBeDeleted, pathsToBeDeleted, site));
            }
        }

        /// <summary>
        /// Enabled only when a ComponentDocument is active, at least one row is selected, no
        /// selected row is the root namespace and the document is not locked.
        /// </summary>
        private static bool CanDeleteComponentContent(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (site.ActiveDocument is ComponentDocument componentDocument)
            {
                // Because the lock check sits inside the Any lambda and does not depend on the
                // row, a locked document makes the check true for the first row and so disables
                // the command for any non-empty selection.
                IEnumerable<ComponentSourceTableRowViewModel> selectedRowViewModels =
                    ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(componentDocument);

                // The root namespace can't be deleted, so the command is disabled when it is selected.
                if (selectedRowViewModels.IsEmpty()
                    || selectedRowViewModels.Any(
                        vm => vm.ComponentDefinition.RootNamespace == vm.EnvoyForRow || ComponentViewModelHelpers.IsDocumentLocked(componentDocument)))
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        private static void HandleDeleteComponentContent(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Rows whose envoy is already deleted are filtered out, so repeating the command on
            // stale rows does not request their deletion again.
            var rowsRemovingOnTopKusto = ComponentViewModelHelpers
                .GetComponentSourceTableRowViewModels(site.ActiveDocument as ComponentDocument)
                .Where(vm => !vm.EnvoyForRow.IsDeleted)
                .ToList();

            // Returning here keeps the confirmation box from appearing when nothing is left to
            // delete, and protects the First() call in DeleteSelectedItems.
            if (rowsRemovingOnTopKusto.Count == 0)
            {
                return;
            }

            DeleteSelectedItems(rowsRemovingOnTopKusto, site);
        }
        #endregion

        #region Add New File

        /// <summary>
        /// Does nothing unless a ComponentDocument is active; otherwise the target namespace is
        /// chosen from the current selection by the helper and the new file is created there.
        /// </summary>
        internal static void HandleAddNewFileToNamespace(ICommandParameter parameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            var componentDocument = documentEditSite.ActiveDocument as ComponentDocument;
            if (componentDocument == null)
            {
                return;
            }

            var selectedRowViewModels = ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(componentDocument);
            var currentComponentDefinition = componentDocument.ComponentDefinition;

            var parentEnvoy = ComponentViewModelHelpers.GetNamespaceToAddToBasedOnSelectedItems(
                selectedRowViewModels,
                currentComponentDefinition);

            AddNewFile(parameter, currentComponentDefinition, parentEnvoy);
        }

        private static void AddNewFile(ICommandParameter parameter, ComponentDefinition componentDefinition, Envoy parentEnvoy)
        {
            // The command parameter must carry the file-type export; any other parameter type
            // makes this cast throw.
            var fileTypeExport = (Lazy<IFileType, IFileTypeInfo>)parameter.Parameter;
            var fileExtension = fileTypeExport.Metadata.FileExtension;

            var fileName = fileTypeExport.Metadata.DefaultFileName;

            // Appends the extension only when the default name lacks it, e.g. "Untitled" with
            // ".ini" becomes "Untitled.ini", while "Untitled.ini" stays as is.
            if (!fileName.EndsWith(fileExtension))
            {
                fileName = fileName + fileExtension;
            }

            // Uniqueify lets the new envoy's name be made unique rather than clash with an
            // existing item of the same name.
            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(
                fileTypeExport.Metadata.ModelDefinitionType,
                new QualifiedName(fileName),
                NameUniqueness.Uniqueify);

            ILockedSourceFile lockedSourceFile;
            // Creating the envoy and adding the rename tag happen inside one transaction, so the
            // tag is committed together with the new file.
            using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Add new file to component"))
            {
                 lockedSourceFile = fileTypeExport.Value.AddNewEnvoy(parentEnvoy, envoyCreateInfo);
                // The tag asks project-item listeners to select the new document's tab for
                // renaming; it must be added before Commit to be part of this transaction.
                NotifyProjectItemToSelectDocumentTabForRename(transaction);
                transaction.Commit();
            }

            // ActivateExistingMode.Activates makes an already open editor for the file come
            // forward instead of opening a second one.
            var editInfo = new EditDocumentInfo()
            {
                ActivateExistingMode = ActivateExistingMode.Activates,
            };

            // The editor is opened only after the transaction commits, and the locked source file
            // is released afterwards.
            lockedSourceFile.Envoy.Edit(editInfo);
            lockedSourceFile.Dispose();
        }

        private static void NotifyProjectItemToSelectDocumentTabForRename(IActiveTransaction transaction)
        {
            TagCollectionHelpers.AddTag(
                transaction,
                new BasicTag(TransactionTagNames.RenameProjectItemInDocumentTabTag));
        }
        #endregion

        #region Exclude from project command

        /// <summary>
        /// The label is the platform's shared remove-from-project text, while enablement depends on
        /// every selected row resolving to a removable project item.
        /// </summary>
        internal static readonly ICommandEx ExcludeFromProjectCommand = new ShellRelayCommand(
            HandleExcludeFromProject,
            CanExcludeFromProject)
        {
            UniqueId = "NI.ComponentEditor.ExcludeFromProject",
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_RemoveFromProject,
            Weight = 0.41,
        };

        private static bool CanExcludeFromProject(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Selections that are not source-table rows, or rows without an envoy, are dropped;
            // the envoys are materialized with ToList before mapping to project items.
            IEnumerable<ProjectItemViewModel> items = site.ActiveSelection.Select(viewModel => (viewModel as ComponentSourceTableRowViewModel)?.EnvoyForRow).
                                 WhereNotNull().ToList().
                                 Select(envoy => ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(envoy, site));
            // An empty selection disables the command, and any envoy without a matching project
            // item counts as not removable, so one such row disables it for all.
            return items.Any() && items.All(viewModel => viewModel?.CanRemoveFromProject ?? false);
        }

        private static void HandleExcludeFromProject(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Uses the rows reported by the helper for the active document, not
            // site.ActiveSelection, and removes them without awaiting the result.
            var envoysToBeDeleted = ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(site.ActiveDocument as ComponentDocument)
                .Select(row => row.EnvoyForRow).ToList();
            if (envoysToBeDeleted.Any())
            {
                AsyncHelpers.IgnoreAwait(ProjectItemFileHelpers.RemoveAsync(envoysToBeDeleted, site));
            }
        }

        #endregion

        #region Open Editor via Envoy.Edit()

        /// <summary>
        /// Opens the editor for the selected files.
        /// </summary>
        internal static readonly ICommandEx OpenEditorCommand = new ShellRelayCommand(
            HandleOpenEditor, CanOpenEditor)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:OpenEditorCommand",
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_Open,
            Weight = 0.01
        };

        /// <summary>
        /// Shared static options for files after the first: an already open editor is activated but
        /// does not take focus.
        /// </summary>
        private static readonly EditDocumentInfo _openFileInBackground = new EditDocumentInfo
        {
            ActivateExistingMode = ActivateExistingMode.Activates,
            FocusMode = ActivationFocusMode.DoNotFocus,
        };

        /// <summary>
        /// Shared static options for the first file, which activates an editor and lets it take
        /// focus as usual.
        /// </summary>
        private static readonly EditDocumentInfo _openFileInForeground = new EditDocumentInfo
        {
            ActivateExistingMode = ActivateExistingMode.Activates
        };

        /// <summary>
        /// Collects the documents already bound to the given envoys and to each of their linked
        /// envoys; the HashSet removes duplicates and envoys with no bound document are skipped.
        /// </summary>
        private static ISet<Document> GetAllDocumentsForEnvoys(IDocumentManager documentManager, IList<Envoy> selectedEnvoys)
        {
            var allDocuments = new HashSet<Document>();

            foreach (var envoy in selectedEnvoys.Concat(selectedEnvoys.SelectMany(e => e.LinkedEnvoys)))
            {
                var document = documentManager.GetAlreadyBoundDocument(envoy);
                if (document != null)
                {
                    allDocuments.Add(document);
                }
            }

            return allDocuments;
        }

        private static void HandleOpenEditor(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The busy state spans only starting the edits, since each TryEditAsync task is passed
            // to IgnoreAwait and not awaited.
            using (site.SetBusy())
            {
                IEnumerable<ComponentSourceTableRowViewModel> selectedViewModels = ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(site.ActiveDocument as ComponentDocument);

                // In case we have multiple rows, we only want the first one to bring focus
                // Otherwise, e.g., opening multiple .ini files will pop them in front of each other.
                bool firstEditInfo = true;
                
                // Only support-file and file-reference rows are opened; namespace and other rows
                // are skipped and do not consume the foreground slot. For a selection of a
                // namespace, a.ini and b.ini, a.ini opens in the foreground and b.ini in the
                // background.
                foreach (ComponentSourceTableRowViewModel rowViewModel in selectedViewModels)
                {
                    if (rowViewModel is SupportFileRowViewModel || rowViewModel is FileReferenceRowViewModel)
                    {
                        AsyncHelpers.IgnoreAwait(
                            rowViewModel.ComponentItemRowContent.EnvoyForRow.TryEditAsync(firstEditInfo
                                ? _openFileInForeground
                                : _openFileInBackground));
                        firstEditInfo = false;
                    }
                }
            }
        }

        /// <summary>
        /// Enabled when the active document is a ComponentDocument and at least one selected row is
        /// a file reference or support file, matching the rows HandleOpenEditor acts on.
        /// </summary>
        private static bool CanOpenEditor(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ComponentDocument document = site.ActiveDocument as ComponentDocument;

            if (document != null)
            {
                IEnumerable<ComponentSourceTableRowViewModel> selectedViewModels =
                    ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(document);
                
                return selectedViewModels.Any(row => row is FileReferenceRowViewModel || row is SupportFileRowViewModel);
            }

            return false;
        }
        #endregion

        #region Show In File Explorer

        internal static readonly ICommandEx ShowInFileExplorerCommand = new ShellRelayCommand(
            HandleShowInFileExplorer,
            CanShowInFileExplorer)
        {
            UniqueId = "NI.ComponentEditor.ComponentSourceTable:ShowInFileExplorerCommand",
            LabelTitle = ProjectExplorerCommands.ShowInFileExplorerCommandLabel,
            LargeImageSource = ShellCommands.LoadResource(
                "ProjectExplorer/Images/FindInFileExplorer_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource(
                "ProjectExplorer/Images/FindInFileExplorer_16x16.png"),
            UIType = "button",
            Weight = 0.21,
        };

        /// <summary>
        /// All four conditions must hold: a project item was found, its storage manager exists and
        /// supports file browsing, the project has been saved at least once and the item exists on
        /// disk.
        /// </summary>
        private static bool CanShowInFileExplorer(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = GetProjectItemViewModelForFileExplorerOpen(site);

            return viewModel?.StorageManager != null
                   && viewModel.StorageManager.SupportsFileBrowsing
                   && !viewModel.ProjectExplorerViewModel.Project.IsNewAndUnsaved
                   && viewModel.ExistsOnDisk;
        }

        /// <summary>
        /// Chooses one envoy from the selection: with nothing selected, the component's own
        /// referencing envoy; with exactly one source-table row, that row's envoy; with two or more
        /// rows or a non-row selection, none, giving a null result.
        /// </summary>
        private static ProjectItemViewModel GetProjectItemViewModelForFileExplorerOpen(DocumentEditSite site)
        {
            var selectedViewModels = site.ActiveSelection.ToList();

            Envoy envoy = null;
            if (selectedViewModels.Count == 0)
            {
                if (site.ActiveDocument is ComponentDocument document &&
                    document.Definition is ComponentDefinition componentDefinition)
                {
                    envoy = componentDefinition.ReferencingEnvoy;
                }
            }
            else if (selectedViewModels.Count == 1)
            {
                if (selectedViewModels[0] is ComponentSourceTableRowViewModel rowViewModel)
                {
                    envoy = rowViewModel.EnvoyForRow;

                    // The root namespace is mapped to the component's referencing envoy, so
                    // showing it in the file explorer targets the component itself.
                    if (rowViewModel is NamespaceRowViewModel namespaceRowViewModel &&
                        namespaceRowViewModel.EnvoyForRow == namespaceRowViewModel.ComponentDefinition.RootNamespace)
                    {
                        envoy = namespaceRowViewModel.ComponentDefinition.ReferencingEnvoy;
                    }
                }
            }

            return envoy == null ? null : ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(
                envoy,
                site);
        }

        private static void HandleShowInFileExplorer(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The result is not null-checked here, so this handler depends on
            // CanShowInFileExplorer having passed for the same selection.
            var viewModel = GetProjectItemViewModelForFileExplorerOpen(site);
            if (viewModel.ExistsOnDisk)
            {
                ProjectExplorerViewModelUtilities.ShowInFileExplorer(viewModel);
            }
        }
        #endregion

        #region Duplicate row content

        internal static readonly ICommandEx DuplicateComponentContentCommand = new ShellRelayCommand(
            HandleDuplicateRowContent,
            CanDuplicateRowContent)
        {
            UniqueId = "NI.ComponentEditor.DuplicateRowContent",
            LabelTitle = LocalizedStrings.Commands_DuplicateComponentRow,
            Weight = 0.7
        };

        /// <summary>
        /// Every selected row must map to a project item that can be duplicated; an empty selection
        /// yields true because All over no items is true.
        /// </summary>
        private static bool CanDuplicateRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            try
            {
                // Cast throws if any selected item is not a ComponentSourceTableRowViewModel, and
                // the catch then turns that into a disabled command.
                return
                    site.ActiveSelection.Cast<ComponentSourceTableRowViewModel>().WhereNotNull().All(
                        rowViewModel =>
                        {
                            var projectItemViewModel =
                                ComponentViewModelHelpers.
                                    FindProjectItemViewModelForComponentItemEnvoy(rowViewModel.EnvoyForRow,
                                        site);
                            return projectItemViewModel != null &&
                                   ProjectExplorerViewModelUtilities.CanDuplicate(projectItemViewModel);
                        });
            }
            catch // for unit tests
            {
                return false;
            }
        }

        private static void HandleDuplicateRowContent(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Starts the asynchronous duplication without awaiting it, so the command returns at
            // once.
            AsyncHelpers.IgnoreAwait(HandleDuplicateRowContentAsync(parameter, host, site));
        }

        private static async Task HandleDuplicateRowContentAsync(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var activeDocument = site.ActiveDocument as ComponentDocument;
            var projectExplorerViewModel = ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(site);
            var itemsToDuplicate = new List<ProjectItemViewModel>();

            // Without a project explorer view model nothing is duplicated and nothing is opened.
            if (projectExplorerViewModel != null)
            {
                foreach (var rowViewModel in ComponentViewModelHelpers.GetComponentSourceTableRowViewModels(activeDocument))
                {
                    var projectItemViewModel =
                        ComponentViewModelHelpers.FindProjectItemViewModelForComponentItemEnvoy(
                            rowViewModel.EnvoyForRow,
                            site);

                    // There can't be namespaces selected, otherwise the event is disabled
                    if (projectItemViewModel != null &&
                        ProjectExplorerViewModelUtilities.CanDuplicate(projectItemViewModel))
                    {
                        itemsToDuplicate.Add(projectItemViewModel);
                    }
                }

                IEnumerable<ProjectItemViewModel> newItems;
                // The busy state is held across the await, so it lasts until duplication
                // completes.
                using (site.SetBusy())
                {
                    newItems =
                        await
                            ProjectExplorerViewModelUtilities.DuplicateSelectedProjectItemsAsync(
                                projectExplorerViewModel.Project, itemsToDuplicate, false);
                }

                // When several items are duplicated, only the last new one is opened as a
                // document; when none are created nothing is opened.
                if (newItems.Any())
                {
                    // Focus the duplicated file.
                    newItems.Last().EditDocument(EditDocumentInfo.InitialCreation);
                }
            }
        }
        #endregion

        #region Rename row content
        internal static readonly ICommandEx RenameRowContentCommand = new ShellRelayCommand(
            HandleRenameRowContent,
            CanRenameRowContent)
        {
            UniqueId = "NI.ComponentEditor.RenameNamespace",
            LabelTitle = LocalizedStrings.Commands_RenameComponentRow,
            LargeImageSource = ShellCommands.LoadResource(
                "ProjectExplorer/Images/Rename_32x32.png"),
            SmallImageSource = ShellCommands.LoadResource(
                "ProjectExplorer/Images/Rename_16x16.png"),
            Weight = 0.71,
        };

        /// <summary>
        /// Acts on the first selected item only; a selection that is not a source-table row does
        /// nothing.
        /// </summary>
        private static void HandleRenameRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var rowViewModel = site.ActiveSelection.FirstOrDefault() as ComponentSourceTableRowViewModel;
            if (rowViewModel != null)
            {
                // Targets the cell at column index 1 in the row's position within the
                // tree-structured table.
                var tableIndex = new TableIndex(rowViewModel.GetTreebleRowIndex(), 1);

                // The active editor must be a ComponentDocumentEditControl, otherwise this cast
                // throws.
                var tableDocumentEditControl = (ComponentDocumentEditControl)site.ActiveDocumentEditor;
                tableDocumentEditControl._sct.ScrollToAndEditCell(tableIndex);
            }
        }

        /// <summary>
        /// When the first selected row has a component definition, renaming follows the document
        /// lock alone; the sort-column test below is reached only when that definition is absent.
        /// </summary>
        private static bool CanRenameRowContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentSourceTableRowViewModel rowViewModel = site.ActiveSelection.FirstOrDefault() as ComponentSourceTableRowViewModel;

            ComponentDefinition componentDef = rowViewModel?.ComponentDefinition;

            if (componentDef != null)
            {
                return !componentDef.IsDocumentLocked();
            }

            // With no row selected this is null and the command is disabled; otherwise it is
            // enabled only when the primary sort is on the component path column.
            ColumnDescriptor primarySort = rowViewModel?.ComponentItemRowContent.DataSource.PrimarySortDescription.ColumnDescriptor;

            return primarySort != null && primarySort == ComponentItemDataSource.ComponentPathColumnDescriptor;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This class contains helper methods for use by the design engine classes.
    /// </summary>
    internal static class ComponentViewModelHelpers
    {
        /// <summary>
        /// Gets the commands that represent the set of documents that can be added as new files to the component
        /// This is used in both the Component editor's menu system as well as the project explorer's menu system
        /// </summary>
        /// <param name="componentViewModel">The <see cref="ComponentViewModel" /> to gather the commands on</param>
        /// <param name="popupMenuParent">The command that should be listed as the popup menu parent of the generated commands</param>
        /// <returns>An enumerable of <see cref="ICommandEx" /> objects representing the "Add As New" commands</returns>
        internal static IEnumerable<ICommandEx> GetCommandsForAddNewDocumentToComponent(
            ComponentViewModel componentViewModel, ICommandEx popupMenuParent)
        {
            // Only user-creatable document types are offered; CanAddAsNewDocument then filters
            // them per component.
            IEnumerable<IDocumentTypeInfo> documentTypes = GetPossibleDocumentTypes(componentViewModel);
            foreach (IDocumentTypeInfo info in documentTypes)
            {
                // Metadata is fetched before the CanAddAsNewDocument check, so it is looked up
                // even for types that are skipped.
                Lazy<IFileType, IFileTypeInfo> metadata = info.GetFileTypeAndInfo(componentViewModel.Host);
                if (componentViewModel.ComponentDefinition.CanAddAsNewDocument(info))
                {
                    // The file-type metadata travels with the command instance so the add-new
                    // handler knows which kind of file to create.
                    ICommandEx resultCommand = new ShellCommandInstance(new ShellRelayCommand(ComponentContextMenuCommands.HandleAddNewFileToNamespace, ComponentCommands.CanAddContent)
                    {
                        PopupMenuParent = popupMenuParent,
                        LabelTitle = metadata.Metadata.Name,
                        UniqueId = DocumentCommandsCommandBuilder.GenerateDocumentUniqueId(info),
                        LargeImageSource = (ImageSource)info.LargeImage,
                        SmallImageSource = (ImageSource)info.SmallImage,
                        Weight = info.RelativeImportance,
                    }, metadata);
                    // Each command passes through the application feature set before it is shown,
                    // and the processed command, not the original, is yielded.
                    ICommandEx processedResultCommand = componentViewModel.Host.GetSharedExportedValue<IApplicationFeatureSet>().PrePresentCommand(resultCommand);
                    yield return processedResultCommand;
                }
            }
            // The shared separators are reparented on every call, so whichever menu enumerated
            // them last owns them.
            foreach (ICommandEx separator in ProjectExplorerCommands.SeparatorsForAddNewMenu)
            {
                separator.PopupMenuParent = popupMenuParent;
                yield return separator;
            }
        }

        /// <summary>
        /// Get whether the component document is locked.
        /// </summary>
        internal static bool IsDocumentLocked(this ComponentViewModel componentViewModel)
        {
            // A missing view model or definition counts as locked, so callers refuse edits instead
            // of dereferencing null.
            return componentViewModel?.ComponentDefinition == null || componentViewModel.ComponentDefinition.IsDocumentLocked();
        }

        /// <summary>
        /// Get whether the component document is locked.
        /// </summary>
        internal static bool IsDocumentLocked(this ComponentDocument componentDocument)
        {
            // Same rule as the view-model overload: no document or no definition means locked.
            return componentDocument?.ComponentDefinition == null || componentDocument.ComponentDefinition.IsDocumentLocked();
        }

        private static IEnumerable<IDocumentTypeInfo> GetPossibleDocumentTypes(ComponentViewModel componentViewModel)
        {
            IDocumentManager manager = componentViewModel.ComponentRootEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
            return manager.GetDocumentTypeInfos(info => info.UserCreatable);
        }

        public static IEnumerable<ICommandEx> GetNewItemButtonCommands(ComponentViewModel componentViewModel, ICommandEx popupMenuParent)
        {
            // Menu order is namespace, optional configuration, separator, document types,
            // separator, import.
            ICommandEx resultCommand = new ShellCommandInstance(ComponentCommands.AddNamespaceCommand) { PopupMenuParent = popupMenuParent};
            yield return resultCommand;

            // The configuration command appears only while the multiple-configurations toggle is
            // on.
            if (FeatureToggles.ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                resultCommand = new ShellCommandInstance(ComponentCommands.AddNewComponentConfigurationCommand.SetParameter(componentViewModel))
                {
                    PopupMenuParent = popupMenuParent
                };
                yield return resultCommand;
            }

            resultCommand = new ShellCommandInstance(CommandHelpers.SeparatorItem) { PopupMenuParent = popupMenuParent };
            yield return resultCommand;

            var documentNames = GetCommandsForAddNewDocumentToComponent(componentViewModel, popupMenuParent);
            foreach (ICommandEx command in documentNames)
            {
                yield return command;
            }
            resultCommand = new ShellCommandInstance(CommandHelpers.SeparatorItem) { PopupMenuParent = popupMenuParent };
            yield return resultCommand;

            resultCommand = new ShellCommandInstance(ComponentCommands.ImportFileToNamespaceCommand) { PopupMenuParent = popupMenuParent };
            yield return resultCommand;
        }

        /// <summary>
        /// Imports an enumerable of files to a component created from the files.
        /// </summary>
        internal static Task ImportFilesAsync(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos, ComponentDefinition componentDefinition)
        {
            return ImportFilesAsync(parentEnvoy, fileInfos, componentDefinition, null);
        }

        /// <summary>
        /// Imports an enumerable of files to a component created from the files.
        /// </summary>
        /// <param name="parentEnvoy">Envoy of the namespace or project that one of the file infos is dropped into.</param>
        /// <param name="fileInfos">An enumerable of one of more filenames.</param>
        /// <param name="componentDefinition">The component that files are being imported into.</param>
        /// <param name="actionToBeCalledDuringTransaction">Action to be called during the transaction.</param>
        /// <returns><see cref="Task"/> to await on for file import to be completed.</returns>
        internal static async Task ImportFilesAsync(Envoy parentEnvoy,
                                                    IEnumerable<FileStreamInfo> fileInfos,
                                                    ComponentDefinition componentDefinition,
                                                    Action<IEnumerable<Envoy>> actionToBeCalledDuringTransaction)
        {
            // A null importer means construction failed and the user has already been told or the
            // error logged.
            ComponentFileImporter? importer = CreateFileImporter(parentEnvoy, fileInfos);

            if (importer == null) { return; }

            // The copy prompt runs inside the transaction, so the decision is known before commit.
            bool refactorEnvoys;
            using (IActiveTransaction transaction = componentDefinition.TransactionManager.BeginTransaction("Import files into component", TransactionPurpose.Other))
            {
                refactorEnvoys = ImportFile(importer, componentDefinition);
                IEnumerable<Envoy> importedEnvoys = importer.ImportedEnvoys;
                // The callback runs before Commit so its changes land in the same undoable
                // transaction as the import.
                actionToBeCalledDuringTransaction?.Invoke(importedEnvoys);

                transaction.Commit();
            }

            // Refactoring waits until after the transaction is committed and is skipped when the
            // user cancels the copy.
            if (refactorEnvoys)
            {
                await importer.RefactorEnvoysAsync();
            }
            // Failures are reported even when the import was cancelled, since the importer decides
            // success.
            if (!importer.ImportSucceeded)
            {
                ReportImportFailuresIfNecessary(importer.ImportFailures);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We're explicity taking care of exceptions")]
        private static ComponentFileImporter? CreateFileImporter(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos)
        {
            try
            {
                // Failures found while a rollback deletes files are shown through the same
                // reporting path.
                return new ComponentFileImporter(parentEnvoy, fileInfos)
                {
                    OnRollbackDeleteAction = ReportImportFailuresIfNecessary,
                };
            }
            catch (FileNotFoundException)
            {
                NIMessageBox.Show(
                    LocalizedStrings.ComponentDocument_ErrorMessageFileNotFound,
                    LocalizedStrings.ComponentDocument_ErrorDialogTitleImportError,
                    NIMessageBoxButton.OK);
                return null;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Other exceptions are logged rather than shown, and no import happens.
                Log.ReportErrorInternal(579983915, ex);
                return null;
            }
        }

        private static bool ImportFile(ComponentFileImporter importer, ComponentDefinition componentDefinition)
        {
            // The dialog is shown only when files really must be copied; otherwise the import goes
            // ahead without asking.
            if (!importer.DoesImportRequireFileCopies() ||
                PromptToCopyFiles(componentDefinition.ComponentType) == System.Windows.MessageBoxResult.OK)
            {
                //Copy and perform the import or if no actual files need to be copied just perform the side effect import.
                importer.Import();
                return true;
            }

            // False means the user cancelled, so no import or refactor is done.
            return false;
        }

        private static void ReportImportFailuresIfNecessary(IEnumerable<FileImportFailureRecord> importFailures)
        {
            var importFailureMessage = new StringBuilder();
            foreach (FileImportFailureRecord failure in importFailures)
            {
                // Each message is a format string whose placeholder receives only the file name,
                // not the full path.
                importFailureMessage.AppendFormat(CultureInfo.InvariantCulture, failure.UserVisibleMessage, LongPath.GetFileName(failure.FileName));
                importFailureMessage.AppendLine();
            }

            // An empty failure list shows no dialog.
            if (importFailureMessage.Length > 0)
            {
                NIMessageBox.Show(importFailureMessage.ToString());
            }
        }

        private static System.Windows.MessageBoxResult PromptToCopyFiles(ComponentType componentType)
        {
            var messageBox =
                new NIMessageBox
                {
                    MessageBoxText = componentType == ComponentType.Application ? LocalizedStrings.ImportExistingFileToApplication_CopyCancelDialog_Message : LocalizedStrings.ImportExistingFileToLibrary_CopyCancelDialog_Message,
                    Caption = LocalizedStrings.ImportExistingFile_CopyCancelDialog_Title,
                    Button = NIMessageBoxButton.OKCancel,
                    OkayButtonText = LocalizedStrings.ImportExistingFile_CopyCancelDialog_CopyButton,
                    Icon = NIMessageBoxImage.None,
                    HideCloseButton = true
                };
            // The close button is hidden so the only answers are OK (copy) or Cancel.
            return (System.Windows.MessageBoxResult)messageBox.Show();
        }

        /// <summary>
        /// Gets the namespace that will be added to based on the set of currently selected items.
        /// </summary>
        /// <param name="selectedRowViewModels">The set of selected items, which should be one or more rows.</param>
        /// <param name="componentDefinition">The component definition, which is used to determine the Root Namespace.</param>
        /// <returns>The Envoy for the namespace that should be added to.</returns>
        internal static Envoy GetNamespaceToAddToBasedOnSelectedItems(IEnumerable<ComponentSourceTableRowViewModel> selectedRowViewModels, ComponentDefinition componentDefinition)
        {
            //Return root namespace if more than one or no rows are selected
            if (selectedRowViewModels.Count() != 1)
            {
                // Zero or several selected rows fall back to the root namespace.
                return componentDefinition.RootNamespace;
            }

            //If the selected item is not a namespace, get the parent namespace (which is the owner of all files)
            ComponentSourceTableRowViewModel? rowViewModel = selectedRowViewModels.FirstOrDefault();
            // A file row maps to its parent namespace; the root namespace parent casts to null and
            // falls back below.
            if (!(rowViewModel is NamespaceRowViewModel))
            {
                //rowViewModel.Parent could be the root namespace view model, which will be null as intended here
                rowViewModel = rowViewModel!.Parent as NamespaceRowViewModel;
            }

            //If we're here, then one row is selected, and it may be the namespace or not, which is why we null check
            Envoy? namespaceEnvoy = rowViewModel?.EnvoyForRow ?? componentDefinition.RootNamespace;

            return namespaceEnvoy;
        }

        /// <summary>
        /// Start edit mode for the tree column of the given SCT at the given row.
        /// </summary>
        /// <param name="rowViewModel">The ViewModel for the row to edit</param>
        /// <param name="site"> The edit site.</param>
        internal static void EditTreeColumnCellForRow(ComponentSourceTableRowViewModel rowViewModel, DocumentEditSite site)
        {
            // Nothing happens when the edit site is invalid, so the selection is left as it was.
            if (site.IsValid)
            {
                rowViewModel.TableViewModel.ClearSelection();
                rowViewModel.IsSelected = true;
                ComponentDocumentEditControl editControl = (ComponentDocumentEditControl)site.ActiveDocumentEditor;
                // Column 1 is the tree column that holds the editable name.
                var index = new TableIndex(rowViewModel.GetTreebleRowIndex(), 1);
                editControl._sct.ScrollToAndEditCell(index);
            }
        }

        /// <summary>
        /// Find the Project Item View Model associated with the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy to find the project item for</param>
        /// <param name="projectExplorer">The project explorer to look in</param>
        /// <returns>The project item associated with the envoy, null if none found.</returns>
        public static ProjectItemViewModel FindProjectItemViewModelForComponentItemEnvoy(Envoy envoy, ProjectExplorerViewModel projectExplorer)
        {
            // A null explorer is logged and yields null instead of throwing.
            if (projectExplorer == null)
            {
                Log.ReportErrorInternal(2975127489, null, "FindProjectItemViewModelForComponentItemEnvoy called with null ProjectExplorerViewModel");
                return null;
            }

            ProjectItemViewModel? projectItemViewModel = projectExplorer.FindProjectItemViewModel(envoy);

            // provide a bit of robustness if we can't find the envoy in the project explorer
            if (projectItemViewModel == null)
            {
                // Resolve the definition to get an envoy that we can look for in the project explorer
                Envoy? definitionEnvoy = ComponentExtensions.GetOwningComponentDefinitionEnvoy(envoy);
                // Without an owning definition the first lookup result, null, is returned.
                if (definitionEnvoy != null)
                {
                    ProjectItemViewModel? definitionViewModel = projectExplorer.FindProjectItemViewModel(definitionEnvoy);
                    if (definitionViewModel == null)
                    {
                        return null;
                    }

                    // The envoy is resolved again by its relative name within the definition's
                    // target scope, which gives one that the explorer can find.
                    var targetScope = TargetScopeServiceHelpers.GetOwningTargetScope(definitionViewModel.Envoy);
                    var relativeName = EnvoyExtensions.MakeRelativeDependencyName(envoy);
                    Envoy? resolvedEnvoy = targetScope.Scope.Resolve(relativeName, new ResolveOptions(AutoResolveModes.Auto)).FirstOrDefault();
                    if (resolvedEnvoy != null)
                    {
                        projectItemViewModel = projectExplorer.FindProjectItemViewModel(resolvedEnvoy);
                    }
                }
            }

            return projectItemViewModel;
        }

        /// <summary>
        /// Gets a collection of <see cref="ComponentSourceTableRowViewModel"/> with the selected rows (if any)
        /// </summary>
        /// <param name="componentDocument">component document, used to pull out the source table view model</param>
        /// <param name="returnRootNamespaceIfNoneSelected">If nothing is selected, whether or not the root namespace row is returned</param>
        /// <returns>a collection of <see cref="ComponentSourceTableRowViewModel"/>, which may be empty if nothing is selected</returns>
        internal static IEnumerable<ComponentSourceTableRowViewModel> GetComponentSourceTableRowViewModels(ComponentDocument componentDocument, bool returnRootNamespaceIfNoneSelected = false)
        {
            ComponentSourceTableViewModel componentSourceTableViewModel = componentDocument.ComponentViewModel.ComponentSourceTableViewModel;

            IEnumerable<ComponentSourceTableRowViewModel> rowViewModels = componentSourceTableViewModel.SelectedViewModels;
            //If no nodes are selected, the root namespace is the parent
            if (!rowViewModels.Any() & returnRootNamespaceIfNoneSelected)
            {
                // The fallback is a one-element list holding the component root row.
                rowViewModels = new List<ComponentSourceTableRowViewModel>()
                    {
                        componentSourceTableViewModel.GetRowViewModelForEnvoy(componentDocument.ComponentViewModel.ComponentRootEnvoy)
                    };
            }

            return rowViewModels;
        }

        /// <summary>
        /// Gets the project item view model from a drag operation in the Files pane.
        /// Will return null if no project item is found.
        /// </summary>
        /// <param name="envoy">the dropped envoy</param>
        /// <param name="editSite">The editor's <see cref="DocumentEditSite"/>.</param>
        /// <returns>the dropped project item or null</returns>
        public static ProjectItemViewModel? FindProjectItemViewModelForComponentItemEnvoy(Envoy envoy, DocumentEditSite? editSite)
        {
            if (editSite == null)
            {
                // With no edit site the project explorer is guessed from the envoy's project.
                return FindProjectItemViewModelForComponentItemEnvoy(envoy, envoy.Project.GuessProjectExplorerViewModel());
            }

            ProjectExplorerViewModel? projectExplorerViewModel = editSite.GetProjectExplorerViewModelFromEditSite();
            if (projectExplorerViewModel == null)
            {
                // An edit site with no project explorer yields null rather than falling back to a
                // guess.
                return null;
            }
            return FindProjectItemViewModelForComponentItemEnvoy(envoy, projectExplorerViewModel);
        }

        /// <summary>
        /// Checks if there are any locked dependencies for any of the source files in the envoy selection or any source files underneath
        /// any of the envoys in the selection
        /// </summary>
        /// <param name="envoysToMoveAndRefactor">an envoy selection that the user has renamed</param>
        /// <returns>whether or not there was a locked dependency</returns>
        internal static bool CheckForLockedDependenciesForRename(IEnumerable<Envoy> envoysToMoveAndRefactor)
        {
            ISet<Envoy> allAffectedEnvoys = new HashSet<Envoy>();
            // Selected envoys that are themselves source files are checked along with their
            // descendants.
            allAffectedEnvoys.AddRange(envoysToMoveAndRefactor.Where(envoy => envoy.IsSourceFileReference()));

            AddDescendantSourceFilesToRefactorSet(envoysToMoveAndRefactor, allAffectedEnvoys);

            // Any running lock that forbids rename blocks the whole operation.
            if (
                allAffectedEnvoys
                    .SelectMany(sf => sf.ActiveServices.OfType<ILockDocument>())
                    .Any(locked => !locked.CanRenameLockedDocument))
            {
                NIMessageBox.Show(
                    LocalizedStrings.ComponentDocument_CantRefactorWhenDependencyIsRunningPrompt,
                    LocalizedStrings.ComponentDocument_CantRefactorWhenDependencyIsRunningPromptTitle,
                    NIMessageBoxButton.OK);
                // True means the user was told and the rename must not proceed.
                return true;
            }

            return false;
        }

        private static void AddDescendantSourceFilesToRefactorSet(IEnumerable<Envoy> envoysToMoveAndRefactor, ISet<Envoy> sourceFilesToRefactor)
        {
            // The hierarchy is walked under a locking manager, which is disposed once the set is
            // filled.
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                var envoysForMoveOperation = envoysToMoveAndRefactor
                    .SelectMany(envoyToMoveAndRefactor => envoyToMoveAndRefactor.GetDescendantsBreadthFirst(lockManager, elem => elem.RecurseIntoEnvoyManagers(EnvoySearchFlags.All))
                    .Where(descendant => descendant.IsSourceFileReference())
                    .OfType<Envoy>());
                sourceFilesToRefactor.AddRange(envoysForMoveOperation);
            }
        }

        internal static string FormattedRefactorPrompt(string newNamespace, string originalNamespace)
        {
            // The format string takes the original name first, then the new one.
            return string.Format(
                CultureInfo.InvariantCulture,
                LocalizedStrings.ComponentDocument_RenameNamespaceAndUpdateReferencesPrompt,
                originalNamespace,
                newNamespace);
        }

        internal static IEnumerable<MergeScript> GetMergeScriptsFromFilesPaneDrop(ICompositionHost host, IDataObject dragData)
        {
            DragInformation? dragInformation = DragInformation.ExtractDragInformation(ComponentDocumentEditControl.ClipboardDataFormat, dragData);
            if (dragInformation != null)
            {
                Collection<MergeScriptData> mergeScripts = new Collection<MergeScriptData>();
                // Move and link drops are accepted from any designer unless the drag is limited to
                // its own designer, in which case it must be this editor.
                if (dragInformation.DragAction == DragAction.Move || dragInformation.DragAction == DragAction.Link)
                {
                    if (!dragInformation.OnlyAllowDroppingOnOriginatingDesigner ||
                        dragInformation.OriginatingDesignerIdentifier.Equals("NI.ComponentEditor.ComponentDocumentEditor", StringComparison.Ordinal))
                    {
                        foreach (string xmlString in dragInformation.XmlElements)
                        {
                            mergeScripts.Add(new MergeScriptData(xmlString, dragInformation.ClipboardDataFormat));
                        }
                    }
                }
                else if (dragInformation.DragAction == DragAction.Copy)
                {
                    // Copy drops from this same editor are ignored; only copies from other
                    // designers are merged.
                    if (!dragInformation.OriginatingDesignerIdentifier.Equals("NI.ComponentEditor.ComponentDocumentEditor", StringComparison.Ordinal))
                    {
                        foreach (string xmlString in dragInformation.XmlElements)
                        {
                            mergeScripts.Add(new MergeScriptData(xmlString, dragInformation.ClipboardDataFormat));
                        }
                    }
                }
                // An empty script list returns an empty result without calling the parser.
                if (mergeScripts.Any())
                {
                    return MergeScriptParser.CreateMergeScriptsFromMergeScriptData(host, mergeScripts);
                }
            }

            return Enumerable.Empty<MergeScript>();
        }

        internal static void VerifyCanMergeFromFilesPane(ComponentDefinition componentDefinition, IDataObject dragData)
        {
            IEnumerable<MergeScript> mergeScripts = GetMergeScriptsFromFilesPaneDrop(componentDefinition.Host, dragData);
            if (mergeScripts.Any())
            {
                // The result is discarded; CanMerge is relied on to throw when the merge is not
                // allowed.
                componentDefinition.CanMerge(mergeScripts);
            }
        }

        internal static string CreateStringFromStringSeparatedByNewlinesWithEllipsis(IEnumerable<string> strings, int ellipsisAfterCount)
        {
            StringBuilder builder = new StringBuilder();
            // Each string is preceded by a newline, so a non-empty result starts with one; for
            // example "a","b","c" with count 2 gives "\na\nb\n...".
            foreach (string str in strings.Take(ellipsisAfterCount))
            {
                builder.Append(Environment.NewLine);
                builder.Append(str);
            }
            // The sequence is enumerated again here, so a lazy source is evaluated twice.
            if (strings.Count() > ellipsisAfterCount)
            {
                builder.Append(Environment.NewLine);
                builder.Append("...");
            }
            return builder.ToString();
        }
    }
}

/*
 * Builds the menu commands for adding namespaces, configurations and new documents to a component.
 * It also imports files into a component as one undoable transaction, and maps selected table
 * rows, project-explorer items and drag data onto the component's namespaces.
 * GetNewItemButtonCommands wraps the document-type commands from
 * GetCommandsForAddNewDocumentToComponent between separators. Those document types must be
 * supported both by the component and by the owning target. File import runs in this order: create
 * the importer, optionally prompt to copy, import and commit, refactor only if the import ran,
 * then report failures. Dropped component-editor data becomes merge scripts, which
 * VerifyCanMergeFromFilesPane checks against the definition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using static NationalInstruments.MocCommon.Components.SourceModel.ComponentElementExtensions;
using static NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;
using DragAction = NationalInstruments.Design.DragAction;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Stateless helper and extension methods shared by the component editor's view models and
    /// commands. No field holds state between calls.
    /// </summary>
    internal static class ComponentViewModelHelpers
    {
        /// <summary>
        /// Yields one command per document type allowed on both the component and its owning
        /// target, then the add-new separators, all attached to popupMenuParent. The sequence is
        /// lazy: the target lookup and the document-type query run only when it is enumerated, and
        /// they run again on each enumeration.
        /// </summary>
        internal static IEnumerable<ICommandEx> GetCommandsForAddNewDocumentToComponent(
            ComponentViewModel componentViewModel,
            ICommandEx popupMenuParent)
        {
            // The target comes from the component's root envoy, so document types that this target
            // does not support never reach the menu.
            ITargetScopeService target = componentViewModel.ComponentRootEnvoy.GetOwningTrueTargetScope();
            var allowableDocumentTypesForComponent = GetAllowableDocumentTypesForComponent(componentViewModel.Host, target);

            foreach (IDocumentTypeInfo documentTypeInfo in allowableDocumentTypesForComponent)
            {
                var fileTypeInfo = documentTypeInfo.GetFileTypeAndInfo(componentViewModel.Host);
                // The file-type info is the command parameter, which tells
                // HandleAddNewFileToNamespace what kind of file to create. CanAddContent decides
                // whether the command is enabled.
                var command = new ShellCommandInstance(
                    new ShellRelayCommand(
                        ComponentContextMenuCommands.HandleAddNewFileToNamespace,
                        ComponentCommands.CanAddContent)
                    {
                        PopupMenuParent = popupMenuParent,
                        LabelTitle = fileTypeInfo.Metadata.Name,
                        UniqueId = documentTypeInfo.GenerateDocumentUniqueId(),
                        LargeImageSource = documentTypeInfo.LargeImage,
                        SmallImageSource = documentTypeInfo.SmallImage,
                        Weight = documentTypeInfo.RelativeImportance,
                    },
                    fileTypeInfo);

                // Each command passes through the application feature set before it is yielded,
                // and the value returned there is what callers receive.
                var commandSet = componentViewModel.Host.GetSharedExportedValue<IApplicationFeatureSet>();
                yield return commandSet.PrePresentCommand(command);
            }

            // The parent is assigned on the separator command objects themselves rather than on
            // new wrappers.
            foreach (ICommandEx commandEx in ProjectExplorerCommands.SeparatorsForAddNewMenu)
            {
                commandEx.PopupMenuParent = popupMenuParent;
                yield return commandEx;
            }
        }

        /// <summary>
        /// A null view model, or one with no component definition, counts as locked, so a missing
        /// definition is treated as not editable.
        /// </summary>
        internal static bool IsDocumentLocked(this ComponentViewModel? componentViewModel)
        {
            return componentViewModel?.ComponentDefinition == null
                || componentViewModel.ComponentDefinition.IsDocumentLocked();
        }

        /// <summary>
        /// Same rule for documents: a null document or a null definition yields true.
        /// </summary>
        internal static bool IsDocumentLocked(this ComponentDocument? componentDocument)
        {
            return componentDocument?.ComponentDefinition == null
                || componentDocument.ComponentDefinition.IsDocumentLocked();
        }

        /// <summary>
        /// Asks the document manager for every registered document type and filters it through
        /// IsDocumentTypeAllowedInContext.
        /// </summary>
        private static IEnumerable<IDocumentTypeInfo> GetAllowableDocumentTypesForComponent(ICompositionHost host, ITargetScopeService target)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            return documentManager.GetDocumentTypeInfos(
                info => IsDocumentTypeAllowedInContext(info, host, target));
        }

        /// <summary>
        /// Both checks must pass. The component check runs first and short-circuits the target
        /// check.
        /// </summary>
        private static bool IsDocumentTypeAllowedInContext(
            IDocumentTypeInfo info,
            ICompositionHost host,
            ITargetScopeService target) =>
            ComponentMemberFileTypeSupport.IsDocumentTypeAllowedOnComponent(info, host)
            && IsDocumentTypeAllowedOnTarget(info, target);

        private static bool IsDocumentTypeAllowedOnTarget(IDocumentTypeInfo documentTypeInfo, ITargetScopeService target)
        {
            return target.SupportsModelDefinitionType(documentTypeInfo.ModelDefinitionType);
        }

        /// <summary>
        /// Menu order is: add namespace, add configuration (only when the multiple-configurations
        /// feature toggle is on), separator, the new-document commands with their separators,
        /// another separator, then import file. Every item gets the same popup parent.
        /// </summary>
        public static IEnumerable<ICommandEx> GetNewItemButtonCommands(
            ComponentViewModel componentViewModel,
            ICommandEx popupMenuParent)
        {
            yield return new ShellCommandInstance(ComponentCommands.AddNamespaceCommand)
                {PopupMenuParent = popupMenuParent};

            if (ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                // The view model is bound as the command parameter, so the handler knows which
                // component receives the new configuration.
                yield return new ShellCommandInstance(
                        ComponentCommands.AddNewComponentConfigurationCommand.SetParameter(componentViewModel))
                    {PopupMenuParent = popupMenuParent};
            }

            yield return new ShellCommandInstance(CommandHelpers.SeparatorItem) {PopupMenuParent = popupMenuParent};

            var commandsForAddNewDocumentToComponent =
                GetCommandsForAddNewDocumentToComponent(componentViewModel, popupMenuParent);
            foreach (var command in commandsForAddNewDocumentToComponent)
            {
                yield return command;
            }

            yield return new ShellCommandInstance(CommandHelpers.SeparatorItem) {PopupMenuParent = popupMenuParent};

            yield return new ShellCommandInstance(ComponentCommands.ImportFileToNamespaceCommand)
                {PopupMenuParent = popupMenuParent};
        }

        /// <summary>
        /// Overload with no callback inside the transaction.
        /// </summary>
        internal static Task ImportFilesAsync(
            Envoy parentEnvoy,
            IEnumerable<FileStreamInfo> fileInfos,
            ComponentDefinition componentDefinition)
        {
            return ImportFilesAsync(parentEnvoy, fileInfos, componentDefinition, null);
        }

        /// <summary>
        /// A null importer means a dialog or log entry was already produced, so nothing more is
        /// done. The import runs inside one user transaction so it can be undone as a single step.
        /// The callback runs after the import and before Commit, receiving the open transaction and
        /// the importer's ImportedEnvoys, so its edits join the same undo step.
        /// </summary>
        internal static async Task ImportFilesAsync(
            Envoy parentEnvoy,
            IEnumerable<FileStreamInfo> fileInfos,
            ComponentDefinition componentDefinition,
            Action<ITransactionInfo, IEnumerable<Envoy>>? actionToBeCalledDuringTransaction)
        {
            var importer = CreateFileImporter(parentEnvoy, fileInfos);
            if (importer == null)
                return;

            bool refactoringNeeded;
            using (IActiveTransaction transaction = componentDefinition.TransactionManager
                .BeginTransaction("Import files into component", TransactionPurpose.User))
            {
                // False when the user cancels the copy prompt. The transaction is still committed
                // with nothing imported, and no refactoring follows.
                refactoringNeeded = ImportFile(importer, componentDefinition);
                var importedEnvoys = importer.ImportedEnvoys;
                actionToBeCalledDuringTransaction?.Invoke(transaction, importedEnvoys);
                transaction.Commit();
            }

            if (refactoringNeeded)
            {
                // Refactoring runs after the transaction is committed and disposed.
                // ConfigureAwait(true) resumes on the captured context, so the failure dialog
                // below appears from the caller's (typically UI) context.
                await importer.RefactorEnvoysAsync().ConfigureAwait(true);
            }

            // Failures are reported whether or not refactoring ran.
            if (!importer.ImportSucceeded)
            {
                ReportImportFailuresIfNecessary(importer.ImportFailures);
            }
        }

        /// <summary>
        /// A missing file shows a user dialog and returns null. Other exceptions that
        /// ExceptionHelper allows to be caught are logged internally and also return null. Failures
        /// the importer reports during a rollback go through the same reporting routine as import
        /// failures.
        /// </summary>
        private static ComponentFileImporter? CreateFileImporter(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos)
        {
            try
            {
                return new ComponentFileImporter(parentEnvoy, fileInfos)
                {
                    OnRollbackDeleteAction = ReportImportFailuresIfNecessary
                };
            }
            catch (FileNotFoundException)
            {
                NIMessageBox.Show(
                    ComponentDocument_ErrorMessageFileNotFound,
                    ComponentDocument_ErrorDialogTitleImportError,
                    NIMessageBoxButton.Close);
                return null;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Log.ReportErrorInternal(
                    579983915u,
                    ex);
                return null;
            }
        }

        private static bool ImportFile(
            ComponentFileImporter fileImporter,
            ComponentDefinition currentComponentDefinition)
        {
            // The prompt appears only when the import needs file copies; otherwise the import runs
            // with no prompt. Only the OK (copy) answer lets the import proceed.
            if (!fileImporter.DoesImportRequireFileCopies()
                || PromptToCopyFiles(currentComponentDefinition.ComponentType) == MessageBoxResult.OK)
            {
                fileImporter.Import();
                return true;
            }

            return false;
        }

        private static void ReportImportFailuresIfNecessary(IEnumerable<FileImportFailureRecord> importFailures)
        {
            StringBuilder sb = new StringBuilder();
            foreach (FileImportFailureRecord record in importFailures)
            {
                // Each record's UserVisibleMessage is used as a format string whose {0} receives
                // the bare file name. For example, a message "Could not import {0}" and a file
                // "C:\a\b.gvi" give "Could not import b.gvi".
                sb.AppendFormat(CultureInfo.InvariantCulture, record.UserVisibleMessage, LongPath.GetFileName(record.FileName));
                sb.AppendLine();
            }

            // No dialog appears when the sequence is empty, so callers may pass failures
            // unconditionally.
            if (sb.Length > 0)
            {
                NIMessageBox.Show(sb.ToString());
            }
        }

        private static MessageBoxResult PromptToCopyFiles(ComponentType componentType)
        {
            // Applications get their own message; every other component type shares the library
            // message.
            string msgBoxText = componentType == ComponentType.Application
                ? ImportExistingFileToApplication_CopyCancelDialog_Message
                : ImportExistingFileToLibrary_CopyCancelDialog_Message;

            // The close button is hidden, so the dialog can only be answered with the copy (OK)
            // button or Cancel. Show's result is cast to MessageBoxResult.
            return (MessageBoxResult)new NIMessageBox
            {
                MessageBoxText = msgBoxText,
                Caption = ImportExistingFile_CopyCancelDialog_Title,
                Button = NIMessageBoxButton.OKCancel,
                OkayButtonText = ImportExistingFile_CopyCancelDialog_CopyButton,
                Icon = NIMessageBoxImage.None,
                HideCloseButton = true
            }.Show();
        }

        /// <summary>
        /// Zero or several selected rows give the root namespace. With exactly one row, a namespace
        /// row is used directly, and any other row is replaced by its parent when that parent is a
        /// namespace row. For example, a single file row under namespace "Utils" yields the "Utils"
        /// envoy.
        /// </summary>
        internal static Envoy GetNamespaceToAddToBasedOnSelectedItems(
            IEnumerable<ComponentSourceTableRowViewModel> selectedRowViewModels,
            ComponentDefinition componentDefinition)
        {
            if (selectedRowViewModels.Count() != 1)
            {
                return componentDefinition.RootNamespace;
            }

            var row = selectedRowViewModels.FirstOrDefault();
            // A non-namespace row whose parent is not a namespace becomes null here. The fallback
            // below then turns that into the root namespace.
            if (!(row is NamespaceRowViewModel))
                row = row?.Parent as NamespaceRowViewModel;

            return row?.EnvoyForRow ?? componentDefinition.RootNamespace;
        }

        /// <summary>
        /// Selects only this row and opens its tree-column cell (column 1) for editing. Nothing
        /// happens when the site is invalid. The active editor is cast to
        /// ComponentDocumentEditControl, so the site must host the component editor.
        /// </summary>
        internal static void EditTreeColumnCellForRow(
            this ComponentSourceTableRowViewModel rowViewModel,
            DocumentEditSite site)
        {
            if (site.IsValid)
            {
                rowViewModel.SctViewModel.ClearSelection();
                rowViewModel.IsSelected = true;
                var documentEditorView = (ComponentDocumentEditControl)site.ActiveDocumentEditor;
                // The row index is the row's position in the tree table, not its position in the
                // selection.
                var tableIndex = new TableIndex(rowViewModel.GetTreebleRowIndex(), 1);
                Debug.Assert(documentEditorView._sct != null, "documentEditorView should always have a SCT");
                documentEditorView._sct.ScrollToAndEditCell(tableIndex);
            }
        }

        /// <summary>
        /// Tries a direct lookup first. If that fails, the envoy is re-resolved by its relative
        /// dependency name inside the target scope of its owning component's explorer item, then
        /// looked up again. Returns null when the explorer is null (logged), when the owning
        /// component has no item, or when the name resolves to nothing.
        /// </summary>
        public static ProjectItemViewModel? FindProjectItemViewModelForComponentItemEnvoy(
            Envoy envoy,
            ProjectExplorerViewModel? projectExplorer)
        {
            if (projectExplorer == null)
            {
                Log.ReportErrorInternal(
                    2975127489u,
                    null,
                    "FindProjectItemViewModelForComponentItemEnvoy called with null ProjectExplorerViewModel");
                return null;
            }

            ProjectItemViewModel? projectItemViewModel = projectExplorer.FindProjectItemViewModel(envoy);
            if (projectItemViewModel == null)
            {
                Envoy? owningComponentEnvoy = ComponentElementExtensions.GetOwningComponentDefinitionEnvoy(envoy);
                if (owningComponentEnvoy != null)
                {
                    var owningComponentItemViewModel =
                        projectExplorer.FindProjectItemViewModel(owningComponentEnvoy);
                    if (owningComponentItemViewModel == null)
                    {
                        return null;
                    }

                    // The scope comes from the owning component item's envoy rather than from the
                    // envoy being searched, so the name resolves where the explorer's items live.
                    var qualifiedScopeService = owningComponentItemViewModel.Envoy.GetOwningTargetScope();
                    var relativeName = envoy.MakeRelativeDependencyName();
                    // AutoResolveModes.None is passed for the resolve, and only the first match is
                    // used.
                    var envoyToFind = qualifiedScopeService
                        .Scope
                        .Resolve(
                            relativeName,
                            new ResolveOptions(AutoResolveModes.None))
                        .FirstOrDefault();

                    if (envoyToFind != null)
                    {
                        projectItemViewModel = projectExplorer.FindProjectItemViewModel(envoyToFind);
                    }
                }
            }

            return projectItemViewModel;
        }

        /// <summary>
        /// Returns the source table's current selection. When nothing is selected and the flag is
        /// true, it returns a one-item list holding the row for the component root envoy instead.
        /// With the flag false, an empty selection is returned as is.
        /// </summary>
        internal static IEnumerable<ComponentSourceTableRowViewModel> GetComponentSourceTableRowViewModels(
            this ComponentDocument componentDocument,
            bool returnRootNamespaceIfNoneSelected = false)
        {
            var sct = componentDocument.ComponentViewModel.ComponentSourceTableViewModel;
            var selectedViewModels = sct.SelectedViewModels;
            if (!selectedViewModels.Any() && returnRootNamespaceIfNoneSelected)
            {
                selectedViewModels = new List<ComponentSourceTableRowViewModel> 
                { 
                    sct.GetRowViewModelForEnvoy(componentDocument.ComponentViewModel.ComponentRootEnvoy) 
                };
            }

            return selectedViewModels;
        }

        /// <summary>
        /// Without an edit site, the explorer for the envoy's project is fetched or created. With
        /// an edit site, that site's explorer is used, and null is returned when the site has none.
        /// </summary>
        public static ProjectItemViewModel? FindProjectItemViewModelForComponentItemEnvoy(Envoy envoy, DocumentEditSite? editSite)
        {
            if (editSite == null)
            {
                return FindProjectItemViewModelForComponentItemEnvoy(
                    envoy,
                    ProjectExplorerViewModelUtilities.GetOrCreateProjectExplorerViewModel(envoy.Project));
            }

            var projectExplorerViewModel = ProjectExplorerViewModelUtilities.GetProjectExplorerViewModelFromEditSite(editSite);

            if (projectExplorerViewModel == null)
            {
                return null;
            }

            return FindProjectItemViewModelForComponentItemEnvoy(envoy, projectExplorerViewModel);
        }

        /// <summary>
        /// Returns true, after showing a warning, when any source file among the given envoys or
        /// their descendants cannot be renamed right now. False means the move or rename may go
        /// ahead. The hash set drops envoys found both directly and as descendants.
        /// </summary>
        internal static bool CheckForLockedDependenciesForRename(
            IEnumerable<Envoy> envoysToMoveAndRefactor)
        {
            ISet<Envoy> sourceFilesToRefactor = new HashSet<Envoy>();
            sourceFilesToRefactor.AddRange(envoysToMoveAndRefactor.Where(envoy => envoy.IsSourceFileReference()));
            AddDescendantSourceFilesToRefactorSet(envoysToMoveAndRefactor, sourceFilesToRefactor);

            if (sourceFilesToRefactor.Any(envoy => !envoy.CanRename))
            {
                NIMessageBox.Show(
                    null,
                    ComponentDocument_CantRefactorWhenDependencyIsRunningPrompt,
                    ComponentDocument_CantRefactorWhenDependencyIsRunningPromptTitle,
                    NIMessageBoxButton.OK);

                return true;
            }

            return false;
        }

        private static void AddDescendantSourceFilesToRefactorSet(IEnumerable<Envoy> envoysToMoveAndRefactor, ISet<Envoy> sourceFilesToRefactor)
        {
            // The refactoring service requires the targeted absolute names for all items to be refactored.
            // Currently, folders entered in the Source tree only have relative names, so we need to collect all the files the user wants to refactor if a folder was moved.
            using (SourceModelHierarchyLockingManager lockManager = new SourceModelHierarchyLockingManager())
            {
                // The descendant query is lazy. AddRange enumerates it inside the using block, so
                // the walk happens while the lock manager is alive.
                var allDescendants = envoysToMoveAndRefactor.SelectMany(envoyToMoveAndRefactor =>
                    envoyToMoveAndRefactor.GetDescendantsBreadthFirst(lockManager, elem => elem.RecurseIntoEnvoyManagers(EnvoySearchFlags.None)).Where(descendant => descendant.IsSourceFileReference()).OfType<Envoy>());
                sourceFilesToRefactor.AddRange(allDescendants);
            }
        }

        /// <summary>
        /// The original namespace fills {0} and the new namespace fills {1} in the localized
        /// prompt.
        /// </summary>
        internal static string FormattedRefactorPrompt(string newNamespace, string originalNamespace)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                ComponentDocument_RenameNamespaceAndUpdateReferencesPrompt,
                originalNamespace,
                newNamespace);
        }

        /// <summary>
        /// Reads the component editor's clipboard format from the drag data. Drop and copy-paste
        /// are accepted unless the data is restricted to its originating designer and that designer
        /// is not the component editor. Moves are accepted only when they come from another
        /// designer. Missing drag info, or no accepted content, yields an empty sequence.
        /// </summary>
        internal static IEnumerable<MergeScript> GetMergeScriptsFromFilesPaneDrop(ICompositionHost host, IDataObject dragData)
        {
            var dragInfo = DragInformation.ExtractDragInformation(
                ComponentDocumentEditControl.ClipboardDataFormat,
                dragData);

            if (dragInfo != null)
            {
                Collection<MergeScriptData> mergeScriptDataSet = new Collection<MergeScriptData>();

                if (dragInfo.DragAction == DragAction.Drop || dragInfo.DragAction == DragAction.CopyAndPaste)
                {
                    if (!dragInfo.OnlyAllowDroppingOnOriginatingDesigner
                        || dragInfo.OriginatingDesignerIdentifier.Equals("NI.ComponentEditor.ComponentDocumentEditor"))
                    {
                        foreach (var content in dragInfo.XmlElements)
                        {
                            mergeScriptDataSet.Add(new MergeScriptData(content, dragInfo.ClipboardDataFormat));
                        }
                    }
                }
                else if (dragInfo.DragAction == DragAction.Move)
                {
                    // A move that originates in the component editor produces no merge scripts
                    // here.
                    if (!dragInfo.OriginatingDesignerIdentifier.Equals("NI.ComponentEditor.ComponentDocumentEditor"))
                    {
                        foreach (var content in dragInfo.XmlElements)
                        {
                            mergeScriptDataSet.Add(new MergeScriptData(content, dragInfo.ClipboardDataFormat));
                        }
                    }
                }

                if (mergeScriptDataSet.Any())
                {
                    return MergeScriptParser.CreateMergeScriptsFromMergeScriptData(host, mergeScriptDataSet);
                }
            }

            return Enumerable.Empty<MergeScript>();
        }

        /// <summary>
        /// CanMerge is called only when the drop produced at least one merge script.
        /// </summary>
        internal static void VerifyCanMergeFromFilesPane(ComponentDefinition componentDefinition, IDataObject dragData)
        {
            IEnumerable<MergeScript> mergeScripts =
                GetMergeScriptsFromFilesPaneDrop(componentDefinition.Host, dragData);
            if (mergeScripts.Any())
            {
                componentDefinition.CanMerge(mergeScripts);
            }
        }

        /// <summary>
        /// Each of the first ellipsisAfterCount strings is preceded by a newline, and a newline
        /// plus "..." is added when more strings remain. For example, ["a","b","c"] with count 2
        /// gives "\na\nb\n...". The result starts with a newline when non-empty, and an empty input
        /// gives an empty string.
        /// </summary>
        internal static string CreateStringFromStringSeparatedByNewlinesWithEllipsis(
            this IEnumerable<string> strings,
            int ellipsisAfterCount)
        {
            var sb = new StringBuilder();
            foreach (var nameToAdd in strings.Take(ellipsisAfterCount))
            {
                sb.Append(Environment.NewLine);
                sb.Append(nameToAdd);
            }

            if (strings.Count() > ellipsisAfterCount)
            {
                sb.Append(Environment.NewLine);
                sb.Append("...");
            }

            return sb.ToString();
        }
    }
}

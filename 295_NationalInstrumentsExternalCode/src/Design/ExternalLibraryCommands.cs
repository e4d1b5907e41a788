using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// A standard class of commands that are tied to the external code library document.
    /// </summary>
    public static class ExternalLibraryCommands
    {
        /// <summary>
        /// Every command UniqueId starts with this prefix; changing it changes the id of each
        /// command built from it.
        /// </summary>
        internal static readonly string ExternalLibraryUniqueIdPrefix = "NI.ExternalLibrary:";
        /// <summary>
        /// Only the two column-group commands use this longer prefix; the other commands join their
        /// name straight onto ExternalLibraryUniqueIdPrefix.
        /// </summary>
        private static readonly string _externalLibraryCommandsUniqueIdPrefix = ExternalLibraryUniqueIdPrefix + "ExternalLibraryCommands.";

        /// <summary>
        /// This command is used when the row selected in the Parameters pane is header row of the Entry Point's column.
        /// </summary>
        public static readonly ICommandEx EntryPointTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteEntryPointTypeName)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(EntryPointTypeNameCommand)
        };

        /// <summary>
        /// This command is used when the row selected in the Parameters pane is a header row for a cell which contains the name of an Entry Point.
        /// </summary>
        public static readonly ICommandEx EntryPointNameCommand = new ShellSelectionRelayCommand(ExecuteEntryPointNameChange, CanExecuteEntryPointNameChange)
        {
            LabelTitle = ExternalLibraryDocumentDescriptors.EntryPointNameCommandDescriptor,
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(EntryPointNameCommand)
        };

        /// <summary>
        /// The command for the function prototype column header
        /// </summary>
        public static readonly ICommandEx FunctionPrototypeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = ExternalLibraryDocumentDescriptors.FunctionPrototypeGroupTitle,
            UniqueId = _externalLibraryCommandsUniqueIdPrefix + nameof(FunctionPrototypeGroupCommand),
            Weight = 0.3f
        };

        /// <summary>
        /// This command is used when the row selected in the Parameters pane is the header for the parameters' data type.
        /// </summary>
        public static readonly ICommandEx ParameterTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteParameterTypeName)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(ParameterTypeNameCommand)
        };

        /// <summary>
        /// This command is used when the row selected in the Parameters pane is an individual parameter name.
        /// </summary>
        public static readonly ICommandEx ParameterNameCommand = new ShellSelectionRelayCommand(ExecuteParameterNameChange, CanExecuteParameterNameChange)
        {
            LabelTitle = ExternalLibraryDocumentDescriptors.ParameterNameCommandDescriptor,
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(ParameterNameCommand)
        };

        /// <summary>
        /// This command is used when the row selected in the Parameters pane is the parameter icon.
        /// </summary>
        public static readonly ICommandEx EditParameterIconCommand = new ShellSelectionRelayCommand(null, CanEditParameterIcon)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(EditParameterIconCommand)
        };

        /// <summary>
        /// The command for the data type column header
        /// </summary>
        public static readonly ICommandEx DataTypeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = ExternalLibraryDocumentDescriptors.DataTypeGroupTitle,
            UniqueId = _externalLibraryCommandsUniqueIdPrefix + nameof(DataTypeGroupCommand),
            Weight = 0.3f
        };

        /// <summary>
        /// Command for editing the icon of the method prototype for a node in the diagram, and
        /// for entry points in the external code document
        /// </summary>
        public static readonly ICommandEx ExternalLibraryEntryPointEditIconCommand = new ShellSelectionRelayCommand(
            HandleEditEntryPointIcon, null)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(ExternalLibraryEntryPointEditIconCommand),
            PopupMenuParent = NodeViewModel.OpenPopupMenuCommand,
            LabelTitle = LocalizedStrings.PaletteEditorItemViewModel_EditIconLabel
        };

        /// <summary>
        /// Deletes external library rows
        /// </summary>
        public static readonly ICommandEx Delete = new ShellSelectionRelayCommand(OnDelete, CanDelete)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(Delete),
            LabelTitle = ExternalLibraryDocumentDescriptors.DeleteCommandDescriptor
        };

        /// <summary>
        /// Duplicates an external library row.
        /// </summary>
        public static readonly ICommandEx Duplicate = new ShellSelectionRelayCommand(OnDuplicate, CanDuplicate)
        {
            UniqueId = ExternalLibraryUniqueIdPrefix + nameof(Duplicate),
            LabelTitle = ExternalLibraryDocumentDescriptors.DuplicateCommandDescriptor
        };

        /// <summary>
        /// Header rows have nothing to run, so this only supplies the column title and always
        /// reports the command as available.
        /// </summary>
        private static bool CanExecuteEntryPointTypeName
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, ExternalLibraryDocumentDescriptors.FunctionHeaderTitle);
            return true;
        }

        /// <summary>
        /// Only the first selected entry point is renamed, even when several are selected. The
        /// rename runs asynchronously and is not awaited, so this returns before the refactoring
        /// finishes.
        /// </summary>
        private static void ExecuteEntryPointNameChange
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                DocumentEditSite site)
        {
            var externalLibraryEntryPointViewModel =
                selection.OfType<ExternalLibraryEntryPointViewModel>().FirstOrDefault();
            var rowContent = externalLibraryEntryPointViewModel?.MemberRowContent as ExternalLibraryEntryPointRowContent;
            rowContent?.RenameEntryPointAndRefactorAsync(((TextCommandParameter) parameter).Text, site).IgnoreAwait();
        }

        /// <summary>
        /// Seeds the edit box with the current entry point name; returns false when no entry point
        /// is selected, which also disables the rename.
        /// </summary>
        private static bool CanExecuteEntryPointNameChange
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                DocumentEditSite site)
        {
            var parameterViewModel =
                selection.OfType<ExternalLibraryEntryPointViewModel>().FirstOrDefault();
            if (parameterViewModel != null)
            {
                TextCommandParameter.SetText(parameter, parameterViewModel.Name);
                return true;
            }

            return false;
        } 

        /// <summary>
        /// Like the entry point header, this only fills in the column title text and is always
        /// available.
        /// </summary>
        private static bool CanExecuteParameterTypeName
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, ExternalLibraryDocumentDescriptors.ParameterHeaderTitle);
            return true;
        }

        /// <summary>
        /// The name is set inside a user transaction so the rename can be undone as one step. Only
        /// the first selected parameter is renamed.
        /// </summary>
        private static void ExecuteParameterNameChange
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                DocumentEditSite site)
        {
            var parameterViewModel = selection.OfType<ExternalLibraryParameterViewModel>().FirstOrDefault();
            if (parameterViewModel != null)
            {
                using (var transaction =
                    parameterViewModel.Parameter.TransactionManager.BeginTransaction(
                        "Set parameter name",
                        TransactionPurpose.User))
                {
                    parameterViewModel.Parameter.Name = ((TextCommandParameter) parameter).Text;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns false when no parameter row is selected; otherwise it fills the edit box with
        /// the parameter's current name.
        /// </summary>
        private static bool CanExecuteParameterNameChange
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                DocumentEditSite site)
        {
            var parameterViewModel =
                selection.OfType<ExternalLibraryParameterViewModel>().FirstOrDefault();
            if (parameterViewModel != null)
            {
                TextCommandParameter.SetText(parameter, parameterViewModel.Name);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This never enables a command. It always returns false and uses the call only to push the
        /// parent entry point's icon into the cell as a stretched nine-grid background.
        /// </summary>
        private static bool CanEditParameterIcon
            (ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                DocumentEditSite site)
        {
            var rowCommandParameter = parameter as NineGridCommandParameter;

            if (rowCommandParameter != null)
            {
                var parameterViewModel =
                    selection.OfType<ExternalLibraryParameterViewModel>().FirstOrDefault();
                if (parameterViewModel != null)
                {
                    var entryPointViewModel = parameterViewModel.Parent as ExternalLibraryEntryPointViewModel;

                    if (entryPointViewModel!= null)
                    {
                        // Must create new RenderDataCollection, otherwise
                        // BaseCellUserControl.HandleParameterSet() won't realize that 
                        // Background has changed, and we don't update
                        var imageSource = entryPointViewModel.ImageSource;
                        // A fresh collection is built on every call instead of changing the
                        // existing one; see the note above.
                        var renderDataCollection = NineGridData.CreateStretchNineGrid();
                        renderDataCollection.ImageSource = imageSource;
                        rowCommandParameter.Data = new RenderDataCollection(renderDataCollection);
                    }
                }
            }

            return false;
        }

        private static void HandleEditEntryPointIcon(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item is used. First() throws when the selection is empty.
            IViewModel viewModel = selection.First();
            ExternalLibraryEntryPointViewModel entryPointViewModel = viewModel as ExternalLibraryEntryPointViewModel;
            MethodCallViewModel methodCallViewModel = viewModel as MethodCallViewModel;

            // An entry point row in the library document edits its icon directly. A method call
            // node on a diagram is first traced back to the library that defines its target.
            if (entryPointViewModel != null)
            {
                entryPointViewModel.EditIcon();
            }
            else if (methodCallViewModel != null && methodCallViewModel.Target != null)
            {
                HandleEditMethodCallIcon(host, methodCallViewModel);
            }
        }

        private static void HandleEditMethodCallIcon(ICompositionHost host, MethodCallViewModel methodCallViewModel)
        {
            // Method calls whose target does not resolve to an ExternalLibraryEntryPoint are
            // ignored.
            var externalLibraryEntryPoint =
                methodCallViewModel.Target.AssociatedEnvoy.ReferenceDefinition as ExternalLibraryEntryPoint;
            if (externalLibraryEntryPoint != null)
            {
                var libraryDefinition = externalLibraryEntryPoint.LibraryDefinition;
                EditEntryPointIcon(host, libraryDefinition, externalLibraryEntryPoint);
            }
        }

        /// <summary>
        /// Starts the process of editing the icon of the specified entry point.
        /// </summary>
        private static void EditEntryPointIcon(ICompositionHost host, ExternalLibraryDefinition libraryDefinition, ExternalLibraryEntryPoint entryPoint)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // The assert only logs; the dereference that follows would still fail if the manager
            // were missing.
            Log.Assert(0xC4D5CE5D, documentManager != null, "DocumentManager was null");

            // The library is bound through its referencing envoy so the edit lands in the document
            // that owns the entry point, not in the diagram that calls it.
            var candidate = documentManager.BindDocument(libraryDefinition.ReferencingEnvoy) as ExternalLibraryDocument;
            // If the referenced library is not defined locally and it is opened for edit
            // we should have two editor showing model elements from the same model
            if (candidate != null && candidate.Editors.FirstOrDefault(editor => editor.EditorInfo.EditsModelElement(entryPoint)) != null)
            {
                // In case of two separate document editor of the same (external library) model
                // make sure that the task is carried out in the active editor

                // It is possible that we don't have an active editor, but another document editor, like the
                // one in the full function creation dialog. In this case we should not execute edit shortcut (IOW
                // there is no view model to edit).
                candidate.FindViewModelForModelElement(entryPoint, new FindViewModelOptions(true, true, true), EditIcon);
            }
        }

        /// <summary>
        /// The callback may be handed a view model of another type; in that case nothing happens.
        /// </summary>
        private static void EditIcon(IViewModel viewModel)
        {
            (viewModel as ExternalLibraryEntryPointViewModel)?.EditIcon();
        }

        /// <summary>
        /// Reads the selection from the edit site rather than the command's selection argument. It
        /// does nothing unless the active document is an external library document.
        /// </summary>
        private static void OnDelete(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedEntryPointViewModels = site.ActiveSelection.OfType<ExternalLibraryEntryPointViewModel>();
            var selectedParameterViewModels = site.ActiveSelection.OfType<ExternalLibraryParameterViewModel>();
            var externalLibraryDocument = site.ActiveDocument as ExternalLibraryDocument;
            if (externalLibraryDocument != null)
            {
                DeleteEntryPointAndParameterRows(externalLibraryDocument.Library, selectedEntryPointViewModels, selectedParameterViewModels);
            }
        }

        /// <summary>
        /// Like OnDelete, this checks the site's active selection and ignores the selection
        /// argument.
        /// </summary>
        private static bool CanDelete(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanDelete(site.ActiveSelection);
        }

        /// <summary>
        /// Determines whether an External Library row's action handler should execute its Delete action
        /// </summary>
        internal static bool CanDelete(IEnumerable<IViewModel> selectedRowViewModels)
        {
            // Delete is refused only when no entry point is selected and every selected parameter
            // is a return parameter. An empty selection also gives All() == true, so it is refused
            // too.
            var hasEntryPoints = selectedRowViewModels.OfType<ExternalLibraryEntryPointViewModel>().Any();
            var allParameters =
                selectedRowViewModels.OfType<ExternalLibraryParameterViewModel>().Select(item => item.Parameter);
            if (!hasEntryPoints)
            {
                if (allParameters.All(item => item.IsReturnParameter))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes entry point and parameter rows that are selected
        /// </summary>
        internal static void DeleteEntryPointAndParameterRows(ExternalLibraryDefinition library,
            IEnumerable<ExternalLibraryEntryPointViewModel> entryPointsToDelete,
            IEnumerable<ExternalLibraryParameterViewModel> parametersToDelete)
        {
            // Joins an already open transaction if there is one; in that case activeTransaction is
            // null and the outer owner commits.
            using (var activeTransaction = library.TransactionManager.BeginTransactionIfNecessary(
                "Delete selected rows",
                TransactionPurpose.User))
            {
                // Parameters are deleted before entry points, so a parameter is removed while its
                // entry point still exists. Return parameters are skipped, even when selected.
                foreach (var parameterViewModel in parametersToDelete)
                {
                    if (!parameterViewModel.Parameter.IsReturnParameter)
                    {
                        parameterViewModel.Delete();
                    }
                }
                foreach (var entryPointViewModel in entryPointsToDelete)
                {
                    entryPointViewModel.Delete();
                }
                activeTransaction?.Commit();
            }
        }

        /// <summary>
        /// Entry point rows and parameter rows cannot be duplicated together. Parameter rows
        /// qualify only if at least one is not a return parameter.
        /// </summary>
        private static bool CanDuplicate(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var entryPointViewModels = site.ActiveSelection.OfType<ExternalLibraryEntryPointViewModel>();
            var parameterViewModels = site.ActiveSelection.OfType<ExternalLibraryParameterViewModel>();
            //only allow duplicate if all selected rows are entry points or all selected rows are parameter rows that are not readonly
            var hasSelectedParameterRows = parameterViewModels.Any();
            if (entryPointViewModels.Any())
            {                
                return !hasSelectedParameterRows;
            }

            // We'll exclude the Return Parameter, it can't be duplicated if other rows are still here.
            if (hasSelectedParameterRows)
            {
                return !parameterViewModels.All(item => item.Parameter.IsReturnParameter);
            }
            return false;
        }

        /// <summary>
        /// All duplicates are made in one user transaction so a single undo reverts them. Return
        /// parameters in the selection are skipped.
        /// </summary>
        private static void OnDuplicate(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var entryPointViewModels = site.ActiveSelection.OfType<ExternalLibraryEntryPointViewModel>();
            var parameterViewModels = site.ActiveSelection.OfType<ExternalLibraryParameterViewModel>();
            var externalLibraryDocument = site.ActiveDocument as ExternalLibraryDocument;
            if (externalLibraryDocument != null)
            {
                using (var activeTransaction = externalLibraryDocument.Library.TransactionManager.BeginTransaction(
                    "Duplicate selected entry points or parameter rows",
                    TransactionPurpose.User))
                {
                    foreach (var entryPointViewModel in entryPointViewModels)
                    {
                        externalLibraryDocument.Library.DuplicateEntryPoint(entryPointViewModel.EntryPoint);
                    }

                    foreach (var parameterViewModel in parameterViewModels)
                    {
                        var externalLibraryParameter = parameterViewModel.Parameter;
                        if (!externalLibraryParameter.IsReturnParameter)
                        {
                            externalLibraryParameter.EntryPoint.DuplicateParameter(externalLibraryParameter);
                        }
                    }

                    activeTransaction.Commit();
                }
            }
        }
    }
}

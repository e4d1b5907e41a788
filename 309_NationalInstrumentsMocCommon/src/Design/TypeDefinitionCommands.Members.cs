/*
 * The class editor's member-table commands. Each static command pairs a can-execute test with a
 * handler; most read the shell selection, map each selected member row to its member view model
 * through MemberViewModels, and act on the functions or properties among them. Open and exclude
 * act on member functions, delete passes both kinds to the class editor's view model, and rename
 * starts a name edit in the class's member editor. Open implementations takes its row from the
 * command parameter instead of the selection. Context menus gather these commands through
 * AddContextMenuCommandsForClassMembers, and the class editor reads its selected members through
 * the two GetSelected helpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The class editor's commands on the rows of its member table: open, open implementations, exclude, delete and
    /// rename members. The selection they act on is the member table's selected rows.
    /// </summary>
    public static partial class TypeDefinitionCommands
    {
        /// <summary>Opens the selected member functions.</summary>
        public static readonly ICommandEx OpenTypeDefinitionFunctionCommand = new ShellSelectionRelayCommand(HandleOpenFunction, CanOpenFunction)
        {
            UniqueId = "NI.TypeDefinitionCommands:OpenTypeDefinitionFunctionCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_OpenFunctionCommandName,
        };

        /// <summary>Lets the user choose among the implementations of a dynamic dispatch member (the parameter is its row) and opens them.</summary>
        public static readonly ICommandEx OpenImplementationsCommand = new ShellRelayCommand(HandleOpenImplementations, CanOpenImplementations)
        {
            UniqueId = "NI.TypeDefinitionCommands:OpenImplementationsCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_OpenImplementationsCommand,
        };

        /// <summary>Removes the selected member functions from the class; their files stay.</summary>
        public static readonly ICommandEx ExcludeTypeDefinitionFunctionCommand = new ShellSelectionRelayCommand(HandleExcludeFunction, CanOpenFunction)
        {
            UniqueId = "NI.TypeDefinitionCommands:ExcludeTypeDefinitionFunctionCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_ExcludeFunctionCommandName,
        };

        /// <summary>Deletes the selected members (asking first when member functions are among them).</summary>
        public static readonly ICommandEx DeleteTypeDefinitionMemberCommand = new ShellSelectionRelayCommand(HandleDeleteMembers, CanDeleteMembers)
        {
            UniqueId = "NI.TypeDefinitionCommands:DeleteTypeDefinitionMemberCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_DeleteMemberCommandName,
        };

        /// <summary>Starts the edit of the selected member property's name.</summary>
        public static readonly ICommandEx RenameTypeDefinitionPropertyCommand = new ShellSelectionRelayCommand(HandleRenameProperty, CanRenameProperty)
        {
            UniqueId = "NI.TypeDefinitionCommands:RenameTypeDefinitionPropertyCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionCommands_RenamePropertyCommandName,
        };

        /// <summary>
        /// Adds the member commands to a context menu on a class's selected member rows (351's VI push content asks for
        /// them on every selection): open, exclude and delete for member functions, else rename for a member property,
        /// weighted as the member table weighs them; nothing when no member row is selected.
        /// </summary>
        /// <param name="context">The context menu's context.</param>
        public static void AddContextMenuCommandsForClassMembers(ICommandPresentationContext context)
        {
            // The selection is materialized once because the two OfType tests below would
            // otherwise enumerate it twice.
            var members = MemberViewModels(context.Selection).ToList();
            // Functions take precedence, so a selection with both functions and properties gets
            // open, exclude and delete but no rename; delete then still removes the selected
            // properties, since HandleDeleteMembers passes both kinds.
            if (members.OfType<TypeDefinitionMemberFunctionViewModel>().Any())
            {
                // Weights .1, .7 and .9 keep the three function commands apart in the menu; rename
                // below keeps the default weight.
                context.Add(new ShellCommandInstance(OpenTypeDefinitionFunctionCommand) { Weight = .1 });
                context.Add(new ShellCommandInstance(ExcludeTypeDefinitionFunctionCommand) { Weight = .7 });
                context.Add(new ShellCommandInstance(DeleteTypeDefinitionMemberCommand) { Weight = .9 });
            }
            else if (members.OfType<TypeDefinitionMemberPropertyViewModel>().Any())
            {
                // Rename is added even when several properties are selected; CanRenameProperty
                // then disables it unless exactly one property row is selected.
                context.Add(new ShellCommandInstance(RenameTypeDefinitionPropertyCommand));
            }
        }

        /// <summary>The member function view models of the member table's selected rows.</summary>
        /// <param name="typeDefinitionViewModel">The class editor's view model.</param>
        /// <returns>The selected member functions.</returns>
        internal static IEnumerable<TypeDefinitionMemberFunctionViewModel> GetSelectedMemberFunctionViewModels(TypeDefinitionViewModel typeDefinitionViewModel)
        {
            // ToList gives the caller a snapshot of the selection at call time rather than a
            // sequence that reads the table lazily.
            return SelectedMemberViewModels(typeDefinitionViewModel).OfType<TypeDefinitionMemberFunctionViewModel>().ToList();
        }

        /// <summary>The member property view models of the member table's selected rows.</summary>
        /// <param name="typeDefinitionViewModel">The class editor's view model.</param>
        /// <returns>The selected member properties.</returns>
        internal static IEnumerable<TypeDefinitionMemberPropertyViewModel> GetSelectedMemberPropertyViewModels(TypeDefinitionViewModel typeDefinitionViewModel)
        {
            return SelectedMemberViewModels(typeDefinitionViewModel).OfType<TypeDefinitionMemberPropertyViewModel>().ToList();
        }

        private static IEnumerable<object> SelectedMemberViewModels(TypeDefinitionViewModel typeDefinitionViewModel)
        {
            // A null editor view model and a table that doesn't exist yet both yield an empty
            // selection instead of throwing.
            var table = typeDefinitionViewModel?.TypeDefinitionMemberSourceTableViewModel;
            if (table == null)
            {
                return Enumerable.Empty<object>();
            }
            return MemberViewModels(table.SelectedViewModels);
        }

        private static IEnumerable<object> MemberViewModels(IEnumerable<IViewModel> selection)
        {
            // Rows that aren't member rows are dropped. Each member is typed as object so
            // functions and properties share one sequence, and callers filter it with OfType,
            // which also drops any null member view model.
            return selection.OfType<TypeDefinitionMemberRowViewModel>().Select(row => (object)row.MemberRowContent.MemberViewModel);
        }

        private static TypeDefinitionViewModel GetTypeDefinitionViewModel(IEnumerable<IViewModel> selection)
        {
            // The class editor is reached through the table that owns a selected row. Rows whose
            // table isn't a member table are skipped, the first non-null editor wins, and the
            // result is null when no member row qualifies.
            return selection.OfType<TypeDefinitionMemberRowViewModel>()
                .Select(row => (row.SctViewModel as TypeDefinitionMemberSourceTableViewModelBase)?.TypeDefinitionViewModel)
                .FirstOrDefault(viewModel => viewModel != null);
        }

        /// <summary>
        /// This test also decides whether the exclude command can run.
        /// </summary>
        private static bool CanOpenFunction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return MemberViewModels(selection).OfType<TypeDefinitionMemberFunctionViewModel>().Any();
        }

        private static void HandleOpenFunction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The functions are copied to a list first, so the loop runs over a fixed set even if
            // opening documents changes the selection.
            foreach (var function in MemberViewModels(selection).OfType<TypeDefinitionMemberFunctionViewModel>().ToList())
            {
                function.OpenDocument();
            }
        }

        private static bool CanOpenImplementations(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only the row passed as the parameter counts; the current selection plays no part in
            // this command.
            return parameter?.Parameter is TypeDefinitionMemberFunctionRowViewModel;
        }

        private static void HandleOpenImplementations(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is TypeDefinitionMemberFunctionRowViewModel row)
            {
                // The handler returns at once, and the dialog and the opening run on afterwards in
                // the ignored task.
                AsyncHelpers.IgnoreAwait(OpenImplementationsAsync(row, site));
            }
        }

        private static async Task OpenImplementationsAsync(TypeDefinitionMemberFunctionRowViewModel row, DocumentEditSite site)
        {
            var functionEnvoy = await row.GetMemberEnvoyAsync();
            var classEnvoy = (row.SctViewModel as TypeDefinitionMemberSourceTableViewModelBase)?.TypeDefinitionViewModel?.TypeDefinition?.ReferencingEnvoy;
            // If either envoy is missing, the command ends silently with no dialog.
            if (functionEnvoy == null || classEnvoy == null)
            {
                return;
            }
            var selector = new MethodCallTargetSelector(classEnvoy, functionEnvoy);
            // The implementations the user picks are opened one at a time, each edit awaited
            // before the next starts.
            foreach (var implementation in await selector.ShowChooseImplementationDialogAndGetSelectedTargetFilesAsync(site))
            {
                await implementation.TryEditAsync(EditDocumentInfo.UserRequested);
            }
        }

        private static void HandleExcludeFunction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Functions without an owner are left out, because removal goes through the owner.
            var functions = MemberViewModels(selection).OfType<TypeDefinitionMemberFunctionViewModel>()
                .Select(viewModel => viewModel.MemberFunction).Where(function => function?.Owner != null).ToList();
            if (!functions.Any())
            {
                return;
            }
            // All removals run in one user transaction taken from the first function's transaction
            // manager.
            functions[0].TransactionManager.TransactUser("exclude member functions", () =>
            {
                foreach (var function in functions)
                {
                    function.Owner?.RemoveComponent(function);
                }
            });
        }

        private static bool CanDeleteMembers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command is enabled when the selection holds at least one function or property.
            return MemberViewModels(selection).Any(viewModel => viewModel is TypeDefinitionMemberFunctionViewModel || viewModel is TypeDefinitionMemberPropertyViewModel);
        }

        private static void HandleDeleteMembers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var typeDefinitionViewModel = GetTypeDefinitionViewModel(selection);
            // Deletion goes through the class editor's view model; when none is found from the
            // selection, nothing is deleted.
            if (typeDefinitionViewModel == null)
            {
                return;
            }
            var members = MemberViewModels(selection).ToList();
            // Functions and properties go to the prompting delete as two separate lists.
            AsyncHelpers.IgnoreAwait(typeDefinitionViewModel.DeleteMembersWithConfirmationPromptAsync(
                members.OfType<TypeDefinitionMemberFunctionViewModel>().ToList(), members.OfType<TypeDefinitionMemberPropertyViewModel>().ToList(), site));
        }

        private static bool CanRenameProperty(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The count is taken on property rows themselves, so any other selected rows don't
            // block the rename.
            return selection.OfType<TypeDefinitionMemberPropertyRowViewModel>().Count() == 1;
        }

        private static void HandleRenameProperty(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The can-execute test guarantees exactly one property row, so FirstOrDefault picks
            // that row.
            var row = selection.OfType<TypeDefinitionMemberPropertyRowViewModel>().FirstOrDefault();
            var typeDefinitionViewModel = GetTypeDefinitionViewModel(selection);
            var memberProperty = row?.MemberPropertyRowContent.MemberProperty;
            var typeDefinition = typeDefinitionViewModel?.TypeDefinition;
            // Without the property's model or the class, no edit is started.
            if (memberProperty == null || typeDefinition == null)
            {
                return;
            }
            // The class editor's member editor edits the property's name cell, as after adding a property.
            var memberEditor = MemberCreationCommands<TypeDefinitionViewModel>.BindAndEditTypeDefinitionDocument<TypeDefinitionMemberEditControl>(typeDefinition);
            // Once the view model for the class is found in that editor, the callback selects the
            // property's row and begins editing its name there.
            memberEditor.FindViewModelForModelElement(typeDefinition, new FindViewModelOptions(),
                viewModel => MemberCreationCommands<TypeDefinitionViewModel>.SelectAndEditPropertyName(viewModel as TypeDefinitionViewModel, memberProperty, memberEditor));
        }
    }
}

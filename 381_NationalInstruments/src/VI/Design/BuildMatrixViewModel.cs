/*
 * Shows a Build Matrix node and exposes its append mode, by rows or by columns, as a pair of radio
 * choices in the configuration pane and in the node's context menu. Both commands share one
 * execute handler, which inverts the mode of every selected node within a single transaction. Each
 * command has its own update handler, which checks its radio button from the first selected node's
 * mode. The AppendMode property reads the model through GetProperty and writes it inside its own
 * transaction, so the handlers and any direct caller change the model the same way.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Validation;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for a BuildMatrix node.
    /// </summary>
    public class BuildMatrixViewModel : GrowableNodeGlyphsViewModel<BuildMatrix>
    {
        /// <summary>
        /// Command to change the append mode of the Build Matrix node.
        /// </summary>
        public static readonly ICommandEx BuildMatrixModeGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.BuildMatrix_BuildMatrixModeCommand_LabelTitle,
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.BuildMatrixMode",
            MenuParent = MenuPathCommands.RootMenu
        };

        /// <summary>
        /// Command to indicate Build Matrix should append inputs by rows.
        /// </summary>
        public static readonly ICommandEx AppendByRowsCommand = new ShellSelectionRelayCommand(
            HandleSetAppendMode,
            HandleCanSetAppendByRows)
        {
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.AppendByRowsCommand",
            LabelTitle = LocalizedStrings.BuildMatrixModeCommand_AppendByRowsChoiceName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            UIType = "radioButton"
        };

        /// <summary>
        /// Command to indicate Build Matrix should append inputs by columns.
        /// </summary>
        public static readonly ICommandEx AppendByColumnsCommand = new ShellSelectionRelayCommand(
            HandleSetAppendMode,
            HandleCanSetAppendByColumns)
        {
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.AppendByColumnsCommand",
            LabelTitle = LocalizedStrings.BuildMatrixModeCommand_AppendByColumnsChoiceName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            UIType = "radioButton"
        };

        /// <summary>
        /// Initializes an instance of BuildMatrixViewModel.
        /// </summary>
        /// <param name="element">Build Matrix model element.</param>
        public BuildMatrixViewModel(BuildMatrix element)
            : base(element)
        { }

        /// <summary>
        /// Gets or sets the append mode of the BuildMatrix model element.
        /// </summary>
        public BuildMatrixMode AppendMode
        {
            get { return GetProperty<BuildMatrix>(e => e.AppendMode); }
            set
            {
                // Each set opens and commits its own transaction, so a single assignment is
                // recorded as one change; when called from HandleSetAppendMode it runs while that
                // handler's transaction is still open.
                using (var poolTransaction = TransactionManager.BeginTransaction("Set AppendMode"))
                {
                    Execute<BuildMatrix>(model =>
                    {
                        model.AppendMode = value;
                    });
                    poolTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// The URI for the glyph of the BuildMatrix node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/BuildMatrix"); }
        }

        /// <summary>
        /// Create configuration commands to show in the configuration pane.
        /// </summary>
        /// <param name="context">Supplies the context for the presentation of these commands.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Without a model there is nothing to configure, so only the base commands are shown.
            if (Model == null)
            {
                return;
            }

            // The radio group is nested in the Behavior group of the configuration pane and laid
            // out by the pane's radio-group factory; Columns is added before Rows, the same order
            // as in the context menu.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            using (context.AddGroup(BuildMatrixModeGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
            {
                context.Add(AppendByColumnsCommand);
                context.Add(AppendByRowsCommand);
            }
        }

        /// <summary>
        /// Called when the context menu is created.
        /// </summary>
        /// <param name="args">Event data associated with the creation of the context menu.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // The context menu gets its own instances of the same commands, parented under the
            // mode group so both radios appear beneath it.
            using (args.AddGroup(BuildMatrixModeGroupCommand))
            {
                args.Add(new ShellCommandInstance(AppendByColumnsCommand)
                {
                    PopupMenuParent = BuildMatrixModeGroupCommand
                });
                args.Add(new ShellCommandInstance(AppendByRowsCommand)
                {
                    PopupMenuParent = BuildMatrixModeGroupCommand
                });
            }
        }

        /// <summary>
        /// Shared by both radio commands; it flips each selected node between the two modes, so a
        /// node in AppendByRows becomes AppendByColumns and the reverse.
        /// </summary>
        private static void HandleSetAppendMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedItems = selection.OfType<BuildMatrixViewModel>();
            // A selection without Build Matrix nodes does nothing and opens no transaction.
            if (selectedItems.Any())
            {
                // The first node's transaction manager hosts one transaction around all flips, so
                // nodes with mixed modes each swap and the whole change commits at once.
                using (var poolTransaction = selectedItems.First().TransactionManager.BeginTransaction("Select AppendMode"))
                {
                    selectedItems.ForEach(vm => { vm.AppendMode =
                        vm.AppendMode == BuildMatrixMode.AppendByRows ? BuildMatrixMode.AppendByColumns : BuildMatrixMode.AppendByRows; });
                    poolTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Update handler for the rows radio: checks it when the first selected node appends by
        /// rows. It always returns true, and with no Build Matrix node selected it leaves the check
        /// state untouched.
        /// </summary>
        private static bool HandleCanSetAppendByRows(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedItems = selection.OfType<BuildMatrixViewModel>();
            if (selectedItems.Any())
            {
                CheckableCommandParameter.SetChecked(parameter, selectedItems.First().AppendMode == BuildMatrixMode.AppendByRows);
            }
            return true;
        }

        /// <summary>
        /// Mirror of HandleCanSetAppendByRows for the columns radio; only the first selected node
        /// decides the check state, so in a mixed selection it reflects that node alone.
        /// </summary>
        private static bool HandleCanSetAppendByColumns(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedItems = selection.OfType<BuildMatrixViewModel>();
            if (selectedItems.Any())
            {
                CheckableCommandParameter.SetChecked(parameter, selectedItems.First().AppendMode == BuildMatrixMode.AppendByColumns);
            }
            return true;
        }
    }
}

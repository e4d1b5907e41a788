/*
 * Exposes a BuildMatrix node's append orientation (by rows or by columns) to the editor, both as a
 * property and as a pair of radio-style commands. The configuration pane and the context menu both
 * show the same two commands under one group command. When invoked, a command's handler routes the
 * selection through SetAppendMode, which sets AppendMode on every BuildMatrixViewModel in it
 * inside one transaction. Each command's query handler sets its checked state from the first
 * selected node's current mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="BuildMatrix"/> elements.
    /// </summary>
    public class BuildMatrixViewModel : GrowableNodeGlyphsViewModel<BuildMatrix>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildMatrixViewModel"/> class.
        /// </summary>
        public BuildMatrixViewModel(BuildMatrix element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets or sets the orientation of the array inputs to the Build Matrix.
        /// </summary>
        public BuildMatrixMode AppendMode
        {
            get
            {
                // Reads the value from the BuildMatrix model and casts the result to
                // BuildMatrixMode.
                return (BuildMatrixMode)GetProperty<BuildMatrix>(e => e.AppendMode);
            }
            set
            {
                // Each direct assignment gets its own transaction named "Set AppendMode", and the
                // model changes only when it is committed. When called from SetAppendMode, this
                // runs inside the outer "Select AppendMode" transaction, which is opened first.
                using (var transaction = TransactionManager.BeginTransaction("Set AppendMode"))
                {
                    Execute<BuildMatrix>(model => model.AppendMode = value);
                    transaction.Commit();
                }
            }
        }

        #region Overrides

        /// <summary>
        /// Gets the resource Uri for the foreground image of the element.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri is built on every read, pointing at the BuildMatrix image
                // inside the VIModelResources assembly.
                return new ResourceUri(typeof(VIModelResources), "Design/Resources/BuildMatrix");
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first, so the orientation group appears after whatever the
            // base class contributes.
            base.CreateCommandContent(context);
            // With no model there is no orientation to show, so only the base content is produced.
            if (Model != null)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        // The groups nest as configuration pane, then Behavior group, then a radio
                        // group laid out for the pane, so the two commands act as mutually
                        // exclusive choices.
                        using (context.AddGroup(BuildMatrixModeGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                        {
                            // Columns is added before Rows, and this order is the order the
                            // choices are listed in.
                            context.Add(AppendByColumnsCommand);
                            context.Add(AppendByRowsCommand);
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            using (args.AddGroup(BuildMatrixModeGroupCommand))
            {
                // Each instance sets PopupMenuParent to the group command, replacing the RootMenu
                // parent set on the static command, so both entries sit under the orientation
                // group in the context menu.
                args.Add(new ShellCommandInstance(AppendByColumnsCommand) { PopupMenuParent = BuildMatrixModeGroupCommand });
                args.Add(new ShellCommandInstance(AppendByRowsCommand) { PopupMenuParent = BuildMatrixModeGroupCommand });
            }
        }
        #endregion

        #region Static Helpers
        private static void HandleSetAppendByRows(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command parameter, host and edit site are ignored; only the selection and the
            // fixed mode matter.
            SetAppendMode(selection, BuildMatrixMode.AppendByRows);
        }

        private static void HandleSetAppendByColumns(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAppendMode(selection, BuildMatrixMode.AppendByColumns);
        }

        /// <summary>
        /// Sets each selected node to the mode of the invoked command.
        /// </summary>
        private static void SetAppendMode(IEnumerable<IViewModel> selection, BuildMatrixMode mode)
        {
            // OfType is lazy, so the Any, First and ForEach calls below each enumerate the
            // selection again and skip anything that is not a BuildMatrixViewModel.
            var viewModels = selection.OfType<BuildMatrixViewModel>();
            // An empty or non-matching selection opens no transaction and changes nothing.
            if (viewModels.Any())
            {
                // One transaction taken from the first view model's manager wraps every node's
                // change, so a multi-node edit is committed as a single step.
                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Select AppendMode"))
                {
                    viewModels.ForEach(vm => vm.AppendMode = mode);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Always returns true, so the command stays enabled even when the selection holds no
        /// BuildMatrix node; in that case its checked state is left unchanged.
        /// </summary>
        private static bool HandleCanSetAppendByRows(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<BuildMatrixViewModel>();
            if (viewModels.Any())
            {
                // Only the first node decides the check. For example, if the first selected node
                // appends by rows and the second by columns, Rows is shown checked.
                CheckableCommandParameter.SetChecked(parameter, viewModels.First().AppendMode == BuildMatrixMode.AppendByRows);
            }

            return true;
        }

        private static bool HandleCanSetAppendByColumns(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModels = selection.OfType<BuildMatrixViewModel>();
            if (viewModels.Any())
            {
                // Mirrors the Rows check. With the same mixed selection as above, Columns shows
                // unchecked because the first node appends by rows.
                CheckableCommandParameter.SetChecked(parameter, viewModels.First().AppendMode == BuildMatrixMode.AppendByColumns);
            }

            return true;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Group command for Orientation
        /// </summary>
        public static readonly ICommandEx BuildMatrixModeGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.BuildMatrix_BuildMatrixModeCommand_LabelTitle,
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.BuildMatrixMode",
            MenuParent = MenuPathCommands.RootMenu
        };

        /// <summary>
        /// Corresponds to the <see cref="BuildMatrixViewModel.AppendMode"/> property.  Multi-part libraries must set <see cref="ICommandEx.Repository"/> to the <see cref="BuildMatrixViewModel"/> type.
        /// </summary>
        public static readonly ICommandEx AppendByRowsCommand = new ShellSelectionRelayCommand(HandleSetAppendByRows, HandleCanSetAppendByRows)
        {
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.AppendByRowsCommand",
            LabelTitle = LocalizedStrings.BuildMatrixModeCommand_AppendByRowsChoiceName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            UIType = "radioButton"
        };

        /// <summary>
        /// Corresponds to the <see cref="BuildMatrixViewModel.AppendMode"/> property.  Multi-part libraries must set <see cref="ICommandEx.Repository"/> to the <see cref="BuildMatrixViewModel"/> type.
        /// </summary>
        public static readonly ICommandEx AppendByColumnsCommand = new ShellSelectionRelayCommand(HandleSetAppendByColumns, HandleCanSetAppendByColumns)
        {
            UniqueId = "NI.LabVIEW.VI:BuildMatrix.AppendByColumnsCommand",
            LabelTitle = LocalizedStrings.BuildMatrixModeCommand_AppendByColumnsChoiceName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            UIType = "radioButton"
        };
        #endregion
    }
}

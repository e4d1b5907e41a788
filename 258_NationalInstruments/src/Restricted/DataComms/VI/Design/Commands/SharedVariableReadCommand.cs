/*
 * Provides a checkbox shell command that turns the read interface of a shared variable's data type
 * on or off for the first selected item. Can-execute copies the current read-interface state into
 * the checkbox and enables the command only for variable or IO variable container types. Execute
 * replaces the data type inside a user transaction. It passes the toggle helper a test for the
 * read interface and a builder step that adds read access.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// This provides commands to toggle Read interface of shared variables.
    /// </summary>
    class SharedVariableReadCommand
    {
        #region Unique Identifiers

        /// <summary>
        /// A unique Id used with the group contained commands.
        /// </summary>
        public static readonly string AccessReadUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(SharedVariableReadCommand), "VariableAllowRead");

        #endregion

        #region Commands

        /// <summary>
        /// A Read only command.
        /// </summary>
        public static readonly ICommandEx Command = new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
        {
            LabelTitle = LocalizedStrings.VariableRailReadAccessLabel,
            UniqueId = AccessReadUniqueId,
            UIType = "checkBox"
        };

        #endregion

        /// <summary>
        /// The checkbox state is written before the type test, so it is refreshed even when the
        /// command then reports that it cannot run.
        /// </summary>
        private static bool HandleCanExecute(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            ValriTor datatype = selection.First().GetDataType();
            ((ICheckableCommandParameter)parameter).IsChecked = datatype.IsSharedVariableReadInterface();

            // Either a variable type or an IO variable container type enables the checkbox; any
            // other type disables it.
            return datatype.IsVariableType() || datatype.IsIOVariableContainerType();

        }

        private static void HandleExecute(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = selection.First();
            using (var transaction = viewModel.ExecuteUserTransaction("Togle Read Interface"))
            {
                // The helper receives two callbacks: the predicate tells it whether read access is
                // currently present, and the builder action supplies the step that adds read
                // access.
                viewModel.SetDataType(viewModel.GetDataTypeWithInterfaceToggleFromViewModel(
                    dataType => dataType.IsSharedVariableReadInterface(),
                    builder => builder.AddReadAccess()));
                transaction.Commit();
            }
        }
    }
}

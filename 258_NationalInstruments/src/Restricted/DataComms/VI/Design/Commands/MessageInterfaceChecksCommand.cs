using System;
using System.Collections.Generic;
using System.Linq;


using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// Represents commands related to executing data comms tasks in LabVIEW.
    /// </summary>
    internal class MessageInterfaceChecksCommand
    {
        /// <summary>
        /// Indicates the location and properties of LabVIEW ICommandEx (LabVIEW base command extension interface) commands in the LabVIEW shell.
        /// </summary>
        public static readonly ICommandEx GroupCommand;
        /// <summary>
        /// The ids are kept in fields so other code can locate the receive and send commands
        /// without rebuilding the id strings.
        /// </summary>
        public static readonly string MessageReceiveUniqueId;
        public static readonly string MessageSendUniqueId;
        public static readonly ICommandEx ReceiveCommand;
        public static readonly ICommandEx SendCommand;

        static MessageInterfaceChecksCommand()
        {
            // This is the parent group for the two checkbox commands. Weight 0.5 sets its position
            // among sibling menu entries.
            GroupCommand = new ShellRelayCommand()
            {
                LabelTitle = LocalizedStrings.InterfaceCommandLabel,
                UniqueId = DataCommsCommandHelper.FormatUniqueId("MessageInterfaceChecksCommand", "MessageInterfaceGroup", "GroupCommand"),
                Weight = 0.5
            };

            MessageReceiveUniqueId = DataCommsCommandHelper.FormatUniqueId("MessageInterfaceChecksCommand", "ReceiveCommand");
            MessageSendUniqueId = DataCommsCommandHelper.FormatUniqueId("MessageInterfaceChecksCommand", "SendCommand");

            // Shown as a checkbox. Its checked state is written by HandleReceiveCanExecute each
            // time the shell queries the command, not by the execute handler.
            ReceiveCommand = new DataCommsShellSelectionRelayCommand(
                HandleReceiveExecute,
                HandleReceiveCanExecute)
            {
                LabelTitle = LocalizedStrings.MessageRailReceiveLabel,
                UniqueId = MessageReceiveUniqueId,
                UIType = "checkBox"
            };

            SendCommand = new DataCommsShellSelectionRelayCommand(
                HandleSendExecute,
                HandleSendCanExecute)
            {
                LabelTitle = LocalizedStrings.MessageRailSendLabel,
                UniqueId = MessageSendUniqueId,
                UIType = "checkBox"
            };
        }

        /// <summary>
        /// Update the checkmark state and enables this command in the LabVIEW Edit menu
        /// and in the context menu based on the state of Receive Interface of the node that was right clicked on.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        /// <returns>True if this command should be enabled, false otherwise</returns>
        private static bool HandleReceiveCanExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only the first selected item is considered, and First throws if the selection is
            // empty.
            var viewModel = selection.First();
            // The parameter is cast to ICheckableCommandParameter without a check, so this handler
            // relies on the checkBox UI type supplying that kind of parameter.
            var valritor = DataCommsCommandHelper.GetDataType(viewModel);
            ((ICheckableCommandParameter)parameter).IsChecked = MessageInterfaces.IsMessageReceiveInterface(valritor);

            // Enabling does not depend on the current receive state. Any message endpoint or
            // message configuration type can toggle it.
            return MessageInterfaces.IsMessageEndpoint(valritor) || MessageInterfaces.IsMessageConfiguration(valritor);
        }

        /// <summary>
        /// Update the checkmark state and enables this command in the LabVIEW Edit menu
        /// and in the context menu based on the state of Send Interface of the node that was right clicked on.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        /// <returns>True if this command should be enabled, false otherwise</returns>
        private static bool HandleSendCanExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();
            var valritor = DataCommsCommandHelper.GetDataType(viewModel);
            ((ICheckableCommandParameter)parameter).IsChecked = MessageInterfaces.IsMessageSendInterface(valritor);

            // Same enable rule as the receive command, so both checkboxes are enabled or disabled
            // together for a given node.
            return MessageInterfaces.IsMessageEndpoint(valritor) || MessageInterfaces.IsMessageConfiguration(valritor);
        }

        /// <summary>
        /// Handles toggling of the receive interface state.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        private static void HandleReceiveExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();

            // The data type changes only when Commit is reached. If SetDataType throws, the using
            // block exits without committing.
            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
            {
                // The helper receives the test for the receive interface and a builder step that
                // adds read access. Receive corresponds to read access here, and send to write
                // access.
                DataCommsCommandHelper.SetDataType(
                    viewModel,
                    DataCommsCommandHelper.GetDataTypeWithInterfaceToggleFromViewModel(
                        viewModel,
                        MessageInterfaces.IsMessageReceiveInterface,
                        builder => builder.AddReadAccess()));
                transaction.Commit();
            }
        }

        /// <summary>
        /// Handles toggling of the send interface state.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        private static void HandleSendExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();

            // This is the same transaction pattern as receive, with write access added instead of
            // read access.
            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Toggle Send Interface"))
            {
                DataCommsCommandHelper.SetDataType(
                    viewModel,
                    DataCommsCommandHelper.GetDataTypeWithInterfaceToggleFromViewModel(
                        viewModel,
                        MessageInterfaces.IsMessageSendInterface,
                        builder => builder.AddWriteAccess()));
                transaction.Commit();
            }
        }
    }
}

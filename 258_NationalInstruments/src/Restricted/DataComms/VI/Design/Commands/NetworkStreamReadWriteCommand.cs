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
    /// This provides commands to toggle the mode of streams refnums.
    /// </summary>
    class NetworkStreamReadWriteCommand
    {
        #region Unique Identifiers

        /// <summary>
        /// A unique Id used with the MakeUnspecified Command.
        /// </summary>
        public static readonly string AccessUnspecifiedUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(NetworkStreamReadWriteCommand), "UnspecifiedAccess");

        /// <summary>
        /// A unique Id used with the MakeReadOnly Command.
        /// </summary>
        public static readonly string AccessReadOnlyUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(NetworkStreamReadWriteCommand), "ReadOnlyAccess");

        /// <summary>
        /// A unique Id used with the Group Command.
        /// </summary>
        public static readonly string AccessGroupUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(NetworkStreamReadWriteCommand), "SpecifyAccess");

        /// <summary>
        /// A unique Id used with the MakeWriteOnly Command.
        /// </summary>
        public static readonly string AccessWriteOnlyUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(NetworkStreamReadWriteCommand), "WriteOnlyAccess");

        #endregion

        #region Commands

        /// <summary>
        /// A shell selection group command, for Network Streams Read/Write mode.
        /// </summary>
        public static readonly ICommandEx CommandGroup = new DataCommsShellSelectionRelayCommand(null, HandleCanExecuteGroupCommand)
        {
            UniqueId = AccessGroupUniqueId,
            UIType = "radioGroup"
        };

        /// <summary>
        /// A shell selection command, for specifying unspecified Network Streams Read/Write mode.
        /// </summary>
        public static readonly ICommandEx CommandUnspecified = new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
        {
            LabelTitle = LocalizedStrings.NetworkStreamUnspecifiedAccessLabel,
            UniqueId = AccessUnspecifiedUniqueId,
            UIType = "radioButton"
        };

        /// <summary>
        /// A shell selection command, for specifying read only Network Streams Read/Write mode.
        /// </summary>
        public static readonly ICommandEx CommandRead = new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
        {
            LabelTitle = LocalizedStrings.NetworkStreamReadOnlyLabel,
            UniqueId = AccessReadOnlyUniqueId,
            UIType = "radioButton"
        };

        /// <summary>
        /// A shell selection command, for specifying write only Network Streams Read/Write mode.
        /// </summary>
        public static readonly ICommandEx CommandWrite = new DataCommsShellSelectionRelayCommand(HandleExecute, HandleCanExecute)
        {
            LabelTitle = LocalizedStrings.NetworkStreamWriteOnlyLabel,
            UniqueId = AccessWriteOnlyUniqueId,
            UIType = "radioButton"
        };
        #endregion

        /// <summary>
        /// The group command handler for can execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>True if the selection is a network streams refnum.</returns>
        static bool HandleCanExecuteGroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item decides whether the group is enabled. First throws if
            // the selection is empty.
            return NetworkStreamsRefnumDataType.IsNetworkStreamsType(selection.First().GetDataType());
        }

        /// <summary>
        /// The handler for can execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>True if the parameter is not checkable or the selection is a network streams refnum.</returns>
        public static bool HandleCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Starts as true, so a parameter that is not checkable leaves the command enabled
            // whatever the data type is.
            var canExecute = true;
            var checkableParameter = parameter as ICheckableCommandParameter;
            var datatype = selection.First().GetDataType();
            if (checkableParameter != null)
            {
                // The three radio buttons share this handler. The UniqueId of the command bound to
                // the visual tells which button is being asked about. The cast requires that
                // command to be a DataCommsShellSelectionRelayCommand.
                var actualChild = ((DataCommsShellSelectionRelayCommand)checkableParameter.AssociatedVisual.Command).UniqueId;
                if (actualChild == AccessUnspecifiedUniqueId)
                {
                    // Unspecified is checked only when neither a read nor a write interface is
                    // present. With exactly one interface present, only the matching button is
                    // checked.
                    checkableParameter.IsChecked = !datatype.IsNetworkStreamsReadInterface() && !datatype.IsNetworkStreamsWriteInterface();
                }
                else if (actualChild == AccessReadOnlyUniqueId)
                {
                    checkableParameter.IsChecked = datatype.IsNetworkStreamsReadInterface();
                }
                else if (actualChild == AccessWriteOnlyUniqueId)
                {
                    checkableParameter.IsChecked = datatype.IsNetworkStreamsWriteInterface();
                }
                // The type check runs only for checkable parameters. Otherwise the command stays
                // enabled.
                canExecute = datatype.IsNetworkStreamsType();
            }
            return canExecute;
        }

        /// <summary>
        /// Handles the execute command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        public static void HandleExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item is changed, even when more are selected.
            var model = selection.First();
            var uniqueId = ((DataCommsShellSelectionRelayCommand)parameter.AssociatedVisual.Command).UniqueId;
            var datatype = model.GetDataType();
            var builder = new NetworkStreamsTypeBuilder(datatype);
            if (uniqueId == AccessUnspecifiedUniqueId)
            {
                // Unspecified strips both interfaces. Only the first matching constraint of each
                // kind is removed.
                var readInterface = datatype.GetConstraints().FirstOrDefault(c=> c.IsNetworkStreamsReadInterface());
                if (readInterface != ValriTor.Unset)
                {
                    builder.RemoveConstraint(readInterface);
                }
                var writeInterface = datatype.GetConstraints().FirstOrDefault(c => c.IsNetworkStreamsWriteInterface());
                if (writeInterface != ValriTor.Unset)
                {
                    builder.RemoveConstraint(writeInterface);
                }
            }
            else if (uniqueId == AccessReadOnlyUniqueId)
            {
                // The write interface is removed before read access is added, so the result is
                // read-only rather than carrying both interfaces.
                var writeInterface = datatype.GetConstraints().FirstOrDefault(c => c.IsNetworkStreamsWriteInterface());
                if (writeInterface != ValriTor.Unset)
                {
                    builder.RemoveConstraint(writeInterface);
                }
                builder.AddReadAccess();
            }
            else if (uniqueId == AccessWriteOnlyUniqueId)
            {
                // The read interface is removed before write access is added, so the result is
                // write-only rather than carrying both interfaces.
                var readInterface = datatype.GetConstraints().FirstOrDefault(c => c.IsNetworkStreamsReadInterface());
                if (readInterface != ValriTor.Unset)
                {
                    builder.RemoveConstraint(readInterface);
                }
                builder.AddWriteAccess();
            }
            // The new type is built before the transaction opens, and the change is applied as a
            // single user transaction. If the id matches none of the buttons, the type is rebuilt
            // without changes and still set.
            using (var transaction = model.ExecuteUserTransaction("Change Data Type"))
            {
                model.SetDataType(builder.CreateType());
                transaction.Commit();
            }
        }
    }
}

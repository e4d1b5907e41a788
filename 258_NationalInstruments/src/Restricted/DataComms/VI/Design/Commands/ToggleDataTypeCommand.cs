/*
 * Defines two check-box commands, one for shared variables and one for network streams, that
 * switch the selected item's reference type between a form with an element type and a form without
 * one. Each can-execute handler sets the check state from HasReferenceElementType on the first
 * selected item's type. Each execute handler picks a new reference type, copies the old type's
 * access interfaces onto a type builder, and writes the built type back in one user transaction.
 * Both commands share a single unique id.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    internal class ToggleDataTypeCommand
    {
        /// <summary>
        /// Used as the UniqueId of both commands below.
        /// </summary>
        public static readonly string SetDataTypeUniqueId =
            DataCommsCommandHelper.FormatUniqueId("ToggleDataTypeCommand", "SetDataTypeCommand");

        public static readonly ICommandEx CommandSharedVariable =
            new DataCommsShellSelectionRelayCommand(HandleExecuteVariable, HandleCanExecuteVariable)
            {
                LabelTitle = LocalizedStrings.VariableRailSetDataTypeLabel,
                UniqueId = SetDataTypeUniqueId,
                UIType = "checkBox"
            };

        public static readonly ICommandEx CommandNetworkStreams =
            new DataCommsShellSelectionRelayCommand(HandleExecuteNwStreams, HandleCanExecuteNetworkStreams)
            {
                LabelTitle = LocalizedStrings.NetworkStreamSetDataTypeLabel,
                UniqueId = SetDataTypeUniqueId,
                UIType = "checkBox"
            };

        private static bool HandleCanExecuteVariable(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var dataType = DataCommsCommandHelper.GetDataType(selection.First());
            // Only variable and IO variable container types enable the command; for any other type
            // the box is unchecked and the handler returns false.
            if (SharedVariableRefnumDataType.IsVariableType(dataType) ||
                SharedVariableRefnumDataType.IsIOVariableContainerType(dataType))
            {
                ((ICheckableCommandParameter)parameter).IsChecked = ReferencesTypeUtilities.HasReferenceElementType(dataType);
                return true;
            }

            ((ICheckableCommandParameter)parameter).IsChecked = false;
            return false;
        }

        private static void HandleExecuteVariable(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();
            var dataType = DataCommsCommandHelper.GetDataType(viewModel);
            // The refnum class of the current type is mapped to a variable name, and that name is
            // the key for both reference maps below.
            var variableName = SharedVariableCommandHelper.NamesMap.Value[RefnumAttributes.GetRefnumUdrClass(dataType)];

            ValriTor referenceType;
            bool isVariable = SharedVariableRefnumDataType.IsVariableType(dataType) ||
                SharedVariableRefnumDataType.IsIOVariableContainerType(dataType);
            // A variable type that has an element type takes its ReferenceMap entry; every other
            // case takes the GenericReferenceMap entry.
            if (isVariable && ReferencesTypeUtilities.HasReferenceElementType(dataType))
            {
                referenceType = SharedVariableCommandHelper.ReferenceMap.Value[variableName];
            }
            else
            {
                referenceType = SharedVariableCommandHelper.GenericReferenceMap.Value[variableName];
                // An IO variable container reference from the generic map is specialized with a
                // Boolean 1D array.
                if (SharedVariableRefnumDataType.IsIOVariableContainerType(referenceType))
                {
                    referenceType = ReferencesTypeUtilities.SpecializeReferenceType(referenceType, PFTypes.BooleanArray1D);
                }
            }

            // Read, write and timestamp interfaces are carried over from the old type, so the
            // toggle changes only the reference part.
            var builder = new SharedVariableTypeBuilder(referenceType);
            if (SharedVariableRefnumDataType.IsSharedVariableReadInterface(dataType))
            {
                builder.AddReadAccess();
            }
            if (SharedVariableRefnumDataType.IsSharedVariableWriteInterface(dataType))
            {
                builder.AddWriteAccess();
            }
            if (SharedVariableRefnumDataType.IsSharedVariableReadTimestampInterface(dataType))
            {
                builder.AddTimestamps();
            }

            // Both the type write and the commit happen inside one transaction, so the toggle is
            // recorded as a single user edit.
            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
            {
                DataCommsCommandHelper.SetDataType(viewModel, builder.CreateType());
                transaction.Commit();
            }
        }

        private static bool HandleCanExecuteNetworkStreams(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Unlike the variable handler, this one always returns true and does not check whether
            // the type is a network stream.
            var dataType = DataCommsCommandHelper.GetDataType(selection.First());
            ((ICheckableCommandParameter)parameter).IsChecked = ReferencesTypeUtilities.HasReferenceElementType(dataType);
            return true;
        }

        private static void HandleExecuteNwStreams(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();
            var dataType = DataCommsCommandHelper.GetDataType(viewModel);

            // A type that has an element type is rebuilt on NetworkStreamsReferenceType, and one
            // without is rebuilt on NetworkStreamsGenericReferenceType; no element type is set
            // here.
            var builder = new NetworkStreamsTypeBuilder(
                ReferencesTypeUtilities.HasReferenceElementType(dataType)
                    ? NetworkStreamsBaseNode.NetworkStreamsReferenceType
                    : NetworkStreamsBaseNode.NetworkStreamsGenericReferenceType);
            // Read and write access are copied from the old type, the same way
            // NetworkStreamCommandHelper.GetDataType copies them.
            if (NetworkStreamsRefnumDataType.IsNetworkStreamsReadInterface(dataType))
            {
                builder.AddReadAccess();
            }
            if (NetworkStreamsRefnumDataType.IsNetworkStreamsWriteInterface(dataType))
            {
                builder.AddWriteAccess();
            }

            // The new type is written and committed within one transaction; if SetDataType throws,
            // the transaction is disposed without Commit.
            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
            {
                DataCommsCommandHelper.SetDataType(viewModel, builder.CreateType());
                transaction.Commit();
            }
        }
    }
}

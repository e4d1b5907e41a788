using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Design;

using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.DataComms.DataTypes;

using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// Array size helper command. UI designed as a kludge to quickly size
    /// added refs. Provides an easy way to ensure labels are visible on
    /// connection rail segments.
    /// </summary>
    internal class ArraySizeCommand
    {
        // Indicates the location and properties of LabVIEW ICommandEx (LabVIEW base command extension interface) commands in the LabVIEW shell.
        public static readonly string ArraySizeUniqueId;
        public static readonly ICommandEx Command;
        public static readonly ICommandEx CommandIONameConstant;

        static ArraySizeCommand()
        {
            // Both commands below share this id. The IONameConstant variant differs only in its
            // handlers, which read and write a stored filter value.
            ArraySizeUniqueId = DataCommsCommandHelper.FormatUniqueId("ArraySizeCommand", "Command");

            Command = new DataCommsShellSelectionRelayCommand(
                HandleExecute,
                HandleCanExecute)
            {
                LabelTitle = LocalizedStrings.DimensionsNumericTextBox,
                UniqueId = ArraySizeUniqueId,
                UIType = "textBox"
            };

            CommandIONameConstant = new DataCommsShellSelectionRelayCommand(
                HandleExecuteIONameConstant,
                HandleCanExecuteIONameConstant)
            {
                LabelTitle = LocalizedStrings.DimensionsNumericTextBox,
                UniqueId = ArraySizeUniqueId,
                UIType = "textBox"
            };
        }

        /// <summary>
        /// Handles informing the LabVIEW shell whether or not this command should be enabled and what parameters to pass.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        /// <returns>True if this command should be enabled, false otherwise</returns>
        private static bool HandleCanExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The value textbox is updated only when the shell passes an IValueCommandParameter.
            // Otherwise the command is still enabled but nothing is written.
            var arraySizeCommand = parameter as IValueCommandParameter;
            var viewModel = selection.First();
            var shapeCommandType = DataCommsCommandHelper.GetDataType(viewModel);
            // Zero means no fixed array size is known, and it hides the textbox below.
            var arraySizeCommandValue = (uint)0;

            if (ReferencesTypeUtilities.HasReferenceElementType(shapeCommandType))
            {
                var innerType = ReferencesTypeUtilities.GetReferenceElementType(shapeCommandType);
                // Only fixed-size arrays report a size. A variable-size array or a non-array
                // element leaves the value at 0.
                if (innerType.IsArray() && !innerType.IsVariableArray())
                {
                    // Only the first dimension is shown. For example, a fixed 4-by-3 array
                    // displays 4.
                    arraySizeCommandValue = innerType.IsArray() ? (uint)innerType.GetRankSizes().First() : 0;
                }
            }

            if (arraySizeCommand != null)
            {
                arraySizeCommand.Visible = (arraySizeCommandValue > 0);
                arraySizeCommand.Value = arraySizeCommandValue;
            }

            // The command always reports itself enabled. Visibility alone decides whether the user
            // sees the size box.
            return true;
        }

        /// <summary>
        /// Handles resizing the array type when checked in the LabVIEW popup menu onto the node.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        private static void HandleExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var arraySizeCommand = parameter as IValueCommandParameter;
            var viewModel = selection.First();
            var shapeCommandType = DataCommsCommandHelper.GetDataType(viewModel);

            // Without a value parameter or a reference element type there is nothing to resize, so
            // the type is left unchanged.
            if (arraySizeCommand == null || !ReferencesTypeUtilities.HasReferenceElementType(shapeCommandType))
            {
                return;
            }

            var innerType = ReferencesTypeUtilities.GetReferenceElementType(shapeCommandType);
            var newSize = (uint)arraySizeCommand.Value;

            // A non-array element is ignored. A variable-size array passes this check and becomes
            // fixed-size below.
            if (innerType.IsArray() == false)
            {
                return;
            }

            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change Data Type"))
            {
                // The element type from the helper is rebuilt as a fixed-size array of newSize,
                // then wrapped back into the same reference type. For example, a size of 8 gives a
                // fixed array of 8 elements.
                DataCommsCommandHelper.SetDataType(
                    viewModel,
                    ReferencesTypeUtilities.SpecializeReferenceType(
                        shapeCommandType,
                        DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(shapeCommandType).MakeFixedSizeArray(newSize)));
                transaction.Commit();
            }
        }

        /// <summary>
        /// Handles informing the LabVIEW shell whether or not this command should be enabled and what parameters to pass.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        /// <returns>True if this command should be enabled, false otherwise</returns>
        private static bool HandleCanExecuteIONameConstant(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The size shown for a constant comes from instance data stored under
            // "ElementShapeArraySizeFilter", not from its type. A missing entry yields 0 and hides
            // the box.
            var constantValue = DataCommsCommandHelper.GetInstanceDataDictionaryProperty(selection.First().Model as IONameConstant, "ElementShapeArraySizeFilter");
            var filterValue = constantValue != null ? (uint)constantValue : 0;
            var command = parameter as IValueCommandParameter;
            if (command != null)
            {
                command.Visible = filterValue != 0;
                command.Value = filterValue;
            }
            return true;
        }

        /// <summary>
        /// Handles resizing the array type when checked in the LabVIEW popup menu onto the node.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="selection">Selection list</param>
        /// <param name="host">Current composition host</param>
        /// <param name="site">Site (object) containing the command</param>
        private static void HandleExecuteIONameConstant(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var viewModel = selection.First();
            var ionameConstant = viewModel.Model as IONameConstant;
            var shapeCommandType = DataCommsCommandHelper.GetDataType(viewModel);

            // Only a value parameter carries the new size, so any other parameter type ends the
            // command without changes.
            if (!(parameter is IValueCommandParameter command) || !ReferencesTypeUtilities.HasReferenceElementType(shapeCommandType))
            {
                return;
            }

            var innerType = ReferencesTypeUtilities.GetReferenceElementType(shapeCommandType);
            var newSize = (uint)command.Value;

            if (innerType.IsArray() == false)
            {
                return;
            }

            using (var transaction = DataCommsCommandHelper.ExecuteUserTransaction(viewModel, "Change array size on model"))
            {
                DataCommsCommandHelper.SetDataType(
                    viewModel,
                    ReferencesTypeUtilities.SpecializeReferenceType(
                        shapeCommandType,
                        DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(shapeCommandType).MakeFixedSizeArray(newSize)));


                // The new size is recorded on the constant inside the same transaction as the type
                // change, so both are committed together. HandleCanExecuteIONameConstant reads
                // this value back later.
                ionameConstant.AddInstanceDataEntryModel("ElementShapeArraySizeFilter", newSize);

                transaction.Commit();
            }
        }
    }
}

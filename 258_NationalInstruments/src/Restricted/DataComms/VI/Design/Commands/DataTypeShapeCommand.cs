/*
 * Defines two radio-group shell commands that let the user pick whether the element type inside
 * the selected item's reference data type is a scalar or a one-dimensional array. The IO name
 * constant version also offers an Auto choice. The can-execute handlers fill in the choice list,
 * pick the choice that matches the current state and set visibility. The execute handlers rebuild
 * the reference type with the chosen shape inside a user transaction. For IO name constants, the
 * chosen shape is also kept as instance data under "ElementShapeFilter". Only the first selected
 * view model is ever read.
 */
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    internal class DataTypeShapeCommand
    {
        /// <summary>
        /// A unique identifier, for the DataTypeShape shell command.
        /// </summary>
        public static readonly string DataTypeShapeUniqueId = DataCommsCommandHelper.FormatUniqueId(nameof(DataTypeShapeCommand), "Command");

        #region Commands

        /// <summary>
        /// A Data Accessor and IO Name control command.
        /// Provides the user with the ability to select if the element is a scalar or an array.
        /// </summary>
        public static readonly ICommandEx CommandDataAccessorAndNameControl = new DataCommsShellSelectionRelayCommand(
                HandleExecuteDataAccessorAndNameControl,
                HandleCanExecuteDataAccessorAndNameControl)
        {
            UniqueId = DataTypeShapeUniqueId,
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.DimensionsCommandLabel
        }.SetParameter(new ChoiceCommandParameterChoice[]{
                            new ChoiceCommandParameterChoice(ElementShape.Scalar, PlatformImage.NullImage, LocalizedStrings.ScalarRadioButton),
                            new ChoiceCommandParameterChoice(ElementShape.Array, PlatformImage.NullImage, LocalizedStrings.ArrayRadioButton)
                         });

        /// <summary>
        /// An IO Name constant command.
        /// Provides the user with the ability to select if the element is a scalar, an array or can be automatically determined
        /// </summary>
        public static readonly ICommandEx CommandIONameConstant = new DataCommsShellSelectionRelayCommand(
                HandleExecuteIONameConstant,
                HandleCanExecuteIONameConstant)
        {
            UniqueId = DataTypeShapeUniqueId,
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.DimensionsCommandLabel
        }.SetParameter(new ChoiceCommandParameterChoice[]{
                            new ChoiceCommandParameterChoice(ElementShape.Auto, PlatformImage.NullImage, LocalizedStrings.AutoRadioButton),
                            new ChoiceCommandParameterChoice(ElementShape.Scalar, PlatformImage.NullImage, LocalizedStrings.ScalarRadioButton),
                            new ChoiceCommandParameterChoice(ElementShape.Array, PlatformImage.NullImage, LocalizedStrings.ArrayRadioButton)
                         });

        #endregion

        /// <summary>
        /// Shown and enabled only when the first selected item's data type has a reference element
        /// type; the radio selection comes from the stored shape filter, not from the type itself.
        /// </summary>
        static bool HandleCanExecuteIONameConstant(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var ioNameConstant = selection.First().Model as IONameConstant;
            var type = selection.First().GetDataType();
            // Visibility and the return value use the same test, so the group is hidden whenever
            // it cannot run.
            parameter.Visible = type.HasReferenceElementType();
            if (!type.HasReferenceElementType())
            {
                return false;
            }
            // Choices start out unset, so the first query copies them from the array given to
            // SetParameter; later queries reuse that list.
            var chosenCommand = (ChoiceCommandParameter)parameter;
            if (chosenCommand.Choices == null)
            {
                chosenCommand.Choices = chosenCommand.Parameter as NationalInstruments.Core.ChoiceCommandParameterChoice[];
            }

            // With no stored "ElementShapeFilter" entry the shape counts as Auto, so a constant
            // that was never changed shows the Auto radio button selected.
            var elementShape = ioNameConstant.GetInstanceDataDictionaryProperty("ElementShapeFilter");
            var elementShapeValue = elementShape != null ? elementShape as string : ElementShape.Auto;

            // No break is used, so the last match wins; if no choice matches, SelectedChoice keeps
            // its earlier value.
            foreach (var item in chosenCommand.Choices)
            {
                if (object.Equals(item.Value, elementShapeValue))
                {
                    chosenCommand.SelectedChoice = item;
                }
            }

            return true;        
        }

        /// <summary>
        /// Applies the chosen shape to the type and records it as the IO name constant's filter in
        /// a single transaction.
        /// </summary>
        static void HandleExecuteIONameConstant(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var ioNameConstant = selection.First().Model as IONameConstant;
            var chosenShape = (string)((ChoiceCommandParameter)parameter).Chosen;

            var viewModel = selection.First();
            var datatype = viewModel.GetDataType();

            var referenceElementTypeUsedWithShapeCommand = datatype.GetReferenceElementTypeUsedWithShapeCommand();
            // Only Array wraps the element type, via MakeArray(1) for one dimension; Auto and
            // Scalar both keep it as is. For example, choosing Array on a numeric element gives a
            // 1D numeric array.
            var newReferenceElementType = datatype.SpecializeReferenceType(chosenShape == ElementShape.Array ? referenceElementTypeUsedWithShapeCommand.MakeArray(1) : referenceElementTypeUsedWithShapeCommand);

            using (var transaction = viewModel.ExecuteUserTransaction("Toggle Selected Shape as Property"))
            {
                viewModel.SetDataType(newReferenceElementType);
                // Auto drops both filter entries, so the next can-execute finds no entry and falls
                // back to selecting Auto.
                if (chosenShape == ElementShape.Auto)
                {
                    ioNameConstant.RemoveInstanceDataEntryModel("ElementShapeFilter");
                    ioNameConstant.RemoveInstanceDataEntryModel("ElementShapeArraySizeFilter");
                }
                else
                {
                    // Scalar or Array is stored as the filter value that
                    // HandleCanExecuteIONameConstant later matches against; the array size filter
                    // entry is left untouched here.
                    ioNameConstant.AddInstanceDataEntryModel("ElementShapeFilter", chosenShape);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Enabled and visible only when the reference element type passes
        /// IsSupportedDataTypeForShapeCommand; otherwise the code falls through to hide the command
        /// and return false.
        /// </summary>
        static bool HandleCanExecuteDataAccessorAndNameControl(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var chosenCommand = (ChoiceCommandParameter)parameter;
            if (chosenCommand.Choices == null)
            {
                chosenCommand.Choices = chosenCommand.Parameter as NationalInstruments.Core.ChoiceCommandParameterChoice[];
            }

            var datatype = selection.First().GetDataType();

            if (datatype.HasReferenceElementType())
            {
                var referenceElementType = datatype.GetReferenceElementType();
                if (IsSupportedDataTypeForShapeCommand(referenceElementType))
                {
                    // The selection follows the actual type: an array-of-Boolean element selects
                    // Array, a plain string selects Scalar.
                    var dataAccessorAndNameArray = referenceElementType.IsArray() ? ElementShape.Array : ElementShape.Scalar;

                    foreach (var item in chosenCommand.Choices)
                    {
                        if (object.Equals(item.Value, dataAccessorAndNameArray))
                        {
                            chosenCommand.SelectedChoice = item;
                        }
                    }

                    chosenCommand.Visible = true;
                    return true;
                }
            }

            // Reached both when there is no reference element type and when the element type is
            // unsupported.
            chosenCommand.Visible = false;
            return false;
        }

        /// <summary>
        /// Same shape change as the IO name constant handler, but it writes no instance data and
        /// has no Auto case to handle.
        /// </summary>
        static void HandleExecuteDataAccessorAndNameControl(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var chosenShape = (string)((ChoiceCommandParameter)parameter).Chosen;

            var viewModel = selection.First();
            var datatype = viewModel.GetDataType();

            var referenceElementTypeUsedWithShapeCommand = datatype.GetReferenceElementTypeUsedWithShapeCommand();
            var newReferenceElementType = datatype.SpecializeReferenceType(chosenShape == ElementShape.Array ? referenceElementTypeUsedWithShapeCommand.MakeArray(1) : referenceElementTypeUsedWithShapeCommand);

            using (var transaction = viewModel.ExecuteUserTransaction("Change Data Type"))
            {
                viewModel.SetDataType(newReferenceElementType);
                transaction.Commit();
            }
        }

        private static bool IsSupportedPrimitiveType(ValriTor type)
        {
            return type.IsNumeric() || type.IsBoolean() || type.IsString();
        }

        /// <summary>
        /// Accepts a non-typedef numeric, Boolean or string, or a one-dimensional array of one. The
        /// recursion rejects typedefs at both levels. For example, an array of numerics passes,
        /// while an array of arrays fails on the nested IsArray check.
        /// </summary>
        private static bool IsSupportedDataTypeForShapeCommand(ValriTor type)
        {
            return !type.IsTypedef() && (IsSupportedPrimitiveType(type) ||
                (type.IsArray() && !type.GetElementType().IsArray() && IsSupportedDataTypeForShapeCommand(type.GetElementType())));
        }
    }
}

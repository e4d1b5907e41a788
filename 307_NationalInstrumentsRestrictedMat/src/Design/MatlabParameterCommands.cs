/*
 * Supplies the panel commands that edit the MATLAB parameters selected in the editor: data type
 * picking, scalar or array shape, array dimension, array orientation, and input/output direction.
 * Most commands pair an update handler with an execute handler. The update handler reads the
 * current selection to set visibility, the offered choices and the marked value, and the execute
 * handler applies the value the user picked. The execute handlers share one pattern: they pull
 * MatlabParameter objects out of the selection and, where they filter, drop those already holding
 * the chosen value. If any remain, each is changed in its own transaction inside one atomic
 * action. Private helpers work out facts about the whole selection, such as a common rank, a
 * common call direction, or whether any parameter is a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Provides the commands for the Matlab parameter in panel
    /// </summary>
    public static class MatlabParameterCommands
    {
        /// <summary>
        /// command string prefix for dispatching
        /// </summary>
        private const string UniqueIdPrefix = "NI.MatlabInterface:MatlabParameterCommands.";

        /// <summary>
        /// Public Command instance for Choose Data Type command.
        /// </summary>
        public static readonly DataTypeCommand ChooseDataTypeCommand = new DataTypeCommand(UpdateChooseDataType)
        {
            UniqueId = UniqueIdPrefix + "ChooseDataTypeCommand"
        };
        /// <summary>
        /// Update handler for the data type picker. It only adjusts which type families the picker
        /// offers, and it returns true whatever the parameter is, so the command stays enabled even
        /// when no DataTypeCommandParameter is passed.
        /// </summary>
        private static bool UpdateChooseDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The 'as' cast yields null for any other parameter type, so the flags below are set
            // only for the data type picker's own parameter.
            var dataTypeCommandParameter = parameter as DataTypeCommandParameter;
            if (dataTypeCommandParameter != null)
            {
                // Don't show auto type
                dataTypeCommandParameter.ShowAuto = false;

                // Don't show fixed point type
                dataTypeCommandParameter.ShowFixedPoint = false;

                // Show the data other types
                dataTypeCommandParameter.ShowOtherTypes = true;

                // Show the cluster types
                dataTypeCommandParameter.ShowClusterTypes = true;

                // Show the type def'ed types
                dataTypeCommandParameter.ShowTypeDefinitionTypes = true;
            }
            return true;
        }

        /// <summary>
        /// Public Command instance for Choose Shape command.
        /// </summary>
        public static readonly ICommandEx ChooseShapeCommand = new ShellSelectionRelayCommand(ExecuteChooseShape, UpdateChooseShape)
        {
            UniqueId = UniqueIdPrefix + "ChooseShapeCommand",
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_ShapeLabel
        };

        /// <summary>
        /// Values stored in the shape radio group's choices. ExecuteChooseShape casts the chosen
        /// value back to this enum, so the choices and that cast must use the same type.
        /// </summary>
        private enum ShapeSelection
        {
            Scalar,
            Array
        }

        /// <summary>
        /// Applies the Scalar or Array choice to every selected parameter row whose current shape
        /// differs from it.
        /// </summary>
        private static void ExecuteChooseShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            if (choiceParameter == null)
            {
                return;
            }
            // Array means the result must be a non-typedef'd array, and Scalar covers the other
            // choice.
            var setIsArray = (ShapeSelection)choiceParameter.Chosen == ShapeSelection.Array;
            // Only MatlabParameterRowContent models count, and parameters already in the requested
            // shape are filtered out. For example, choosing Array with one scalar and one array
            // selected changes only the scalar.
            var matlabParameters = selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter)
                .Where(p => setIsArray != MatlabParameterDataTypeHelper.IsNonTypeDefedArray(p.DataType)).ToList();
            // Returning here keeps First() from throwing on an empty list and avoids opening an
            // atomic action with nothing to change.
            if (matlabParameters.IsEmpty())
            {
                return;
            }
            // The atomic action comes from the first parameter's TransactionManager and encloses
            // one named transaction per parameter, so the shape change across the selection is
            // grouped.
            using (matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var transaction = matlabParameter.TransactionManager.BeginTransaction("Set parameter data Shape"))
                    {
                        // GetArrayOrScalarType converts in either direction. A type that already
                        // matches would come back unchanged, but the filter above has already
                        // removed those.
                        matlabParameter.SetDataType(GetArrayOrScalarType(matlabParameter.DataType, setIsArray), false);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the shape radio group on first use and marks the shape shared by the selection. It
        /// hides the group when a string parameter is selected, and it enables the command only
        /// when at least one parameter row is selected.
        /// </summary>
        private static bool UpdateChooseShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            if (choiceParameter == null)
            {
                return false;
            }
            // Choices are built once and kept on the parameter, so later updates only refresh the
            // marked choice and the visibility.
            if (choiceParameter.Choices == null)
            {
                choiceParameter.Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        ShapeSelection.Scalar,
                        PlatformImage.NullImage,
                        LocalizedStrings.MatlabParameterCommands_ScalarLabel),
                    new ChoiceCommandParameterChoice(
                        ShapeSelection.Array,
                        PlatformImage.NullImage,
                        LocalizedStrings.MatlabParameterCommands_ArrayLabel)
                };
            }

            var matlabParameters = selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter).ToList();
            // GetCommonValue returns a nullable bool. When it has no value, no radio button is
            // marked as selected.
            var shapeSelect = matlabParameters.GetCommonValue(param => param.DataType.IsNonTypeDefedArray());
            if (shapeSelect.HasValue)
            {
                // True maps to Array and false to Scalar, matching the two Choices built above, so
                // First always finds a match.
                ShapeSelection shapeSelect2 = shapeSelect.Value ? ShapeSelection.Array : ShapeSelection.Scalar;
                choiceParameter.SelectedChoice = choiceParameter.Choices.First(choice => Object.Equals(choice.Value, shapeSelect2));
            }
            // A single string parameter hides the group, even if every other selected parameter is
            // an array.
            choiceParameter.Visible = !AnyParameterIsStringType(matlabParameters);

            return !matlabParameters.IsEmpty();
        }

        /// <summary>
        /// Public Command instance for Choose Dimension command.
        /// </summary>
        public static readonly ICommandEx ChooseDimensionCommand = new ShellSelectionRelayCommand(ExecuteChooseDimension, UpdateChooseDimension)
        {
            UniqueId = UniqueIdPrefix + "ChooseDimensionCommand",
            UIType = "textBox",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_DimensionLabel
        };

        /// <summary>
        /// Sets the array rank typed into the dimension text box on each selected parameter whose
        /// current rank differs from it.
        /// </summary>
        private static void ExecuteChooseDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dimParameter = parameter as ValueCommandParameter;
            if (dimParameter == null)
            {
                return;
            }

            // The text box value is cast straight to uint here and later to int for MakeArray.
            uint rank = (uint)dimParameter.Value;

            // Parameters already at the entered rank are skipped. For example, entering 2 with a
            // rank-1 and a rank-2 array selected changes only the first.
            var matlabParameters = selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter)
                .Where(p => rank != p.DataType.GetRankIfNonTypeDefedArray()).ToList();
            if (matlabParameters.IsEmpty())
            {
                return;
            }
            using (matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var transaction = matlabParameter.TransactionManager.BeginTransaction("Set Array Dimension"))
                    {
                        // The element type is kept and rewrapped as an array of the new rank, so
                        // entering 2 on a 1-D array gives a 2-D array of the same element type.
                        matlabParameter.SetDataType(matlabParameter.DataType.GetElementTypeIfNonTypeDefedArray().MakeArray((int)rank), false);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the dimension text box only when every selected parameter is a non-typedef'd array
        /// and none is a string, then loads the shared rank into it. It returns true in all cases
        /// except a missing ValueCommandParameter.
        /// </summary>
        private static bool UpdateChooseDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dimParameter = parameter as ValueCommandParameter;
            if (dimParameter == null)
            {
                return false;
            }

            var matlabParameters = selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter).ToList();
            var allSelectedParametersAreArrays = AreAllSelectedParametersArrays(matlabParameters);
            var isStringType = AnyParameterIsStringType(matlabParameters);
            // Enumerable.All is true for an empty sequence, so an empty selection passes the array
            // test, has no strings, and leaves the box visible.
            bool showTextBox = allSelectedParametersAreArrays && !isStringType;
            dimParameter.Visible = showTextBox;

            if (dimParameter.Visible)
            {
                // The rank is a nullable uint. When GetCommonValue yields no value, null is
                // written into the box's Value.
                var commonRank = GetCommonRankOfSelection(matlabParameters);
                dimParameter.Value = commonRank;
            }

            return true;
        }

        /// <summary>
        /// Public Command instance for Choose Orientation command.
        /// </summary>
        public static readonly ICommandEx ChooseOrientationCommand = new ShellSelectionRelayCommand(ExecuteChooseOrientation, UpdateCanChooseOrientation)
        {
            UniqueId = UniqueIdPrefix + "ChooseOrientationCommand",
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_OrientationLabel
        };

        /// <summary>
        /// One shared choice array for the orientation radio group, assigned to any parameter that
        /// has no choices yet. Its values are ArrayOrientation, which ExecuteChooseOrientation
        /// casts Chosen back to.
        /// </summary>
        private readonly static IEnumerable<ChoiceCommandParameterChoice> _orientationChoices = new[]
        {
            new ChoiceCommandParameterChoice(
                ArrayOrientation.RowBased,
                PlatformImage.NullImage,
                LocalizedStrings.MatlabParameterCommands_ByRowLabel),
            new ChoiceCommandParameterChoice(
                ArrayOrientation.ColBased,
                PlatformImage.NullImage,
                LocalizedStrings.MatlabParameterCommands_ByColumnLabel)
        };

        /// <summary>
        /// Sets the chosen row or column orientation on each selected parameter that does not
        /// already have it, all inside one atomic action.
        /// </summary>
        private static void ExecuteChooseOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var orientationParameter = parameter as ChoiceCommandParameter;
            if (orientationParameter == null)
            {
                return;
            }

            var selectedOrientation = (ArrayOrientation)orientationParameter.Chosen;

            // Filtering out parameters already at the target orientation means that, when every
            // parameter matches, the method returns before opening any transaction.
            var matlabParameters =
                selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter)
                    .Where(p => selectedOrientation != p.ArrayOrientation)
                    .ToList();

            if (matlabParameters.IsEmpty())
            {
                return;
            }

            using (matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var transaction = matlabParameter.TransactionManager.BeginTransaction("Set Array Orientation"))
                    {
                        matlabParameter.ArrayOrientation = selectedOrientation;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the orientation radio group appears. The selection must share rank 1, be
        /// made up only of non-typedef'd arrays, contain no strings, and consist only of inputs.
        /// </summary>
        private static bool UpdateCanChooseOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var orientationParameter = (ChoiceCommandParameter)parameter;
            if (orientationParameter == null)
            {
                return false;
            }

            var matlabParameters = selection.Select(a => a.Model).OfType<MatlabParameterRowContent>().Select(a => a.MatlabParameter).ToList();

            var commonRank = GetCommonRankOfSelection(matlabParameters);

            var allSelectedParametersAreArrays = AreAllSelectedParametersArrays(matlabParameters);
            var isStringType = AnyParameterIsStringType(matlabParameters);
            var hasInput = DoAllSelectedParametersHaveInput(matlabParameters);
            // A null common rank never equals 1, so a selection without a shared rank hides the
            // group. For example, two 1-D input arrays show it, while a 1-D array paired with a
            // 2-D array does not.
            bool showArrayOrientationSelect = (commonRank == 1 && allSelectedParametersAreArrays && !isStringType) && hasInput;

            if (orientationParameter.Choices == null)
            {
                orientationParameter.Choices = _orientationChoices;
            }
            orientationParameter.Visible = showArrayOrientationSelect;

            // The marked choice is refreshed only while the group is shown. With no common
            // orientation, no choice is marked.
            if (showArrayOrientationSelect)
            {
                var orientationSelect = matlabParameters.GetCommonValue(param => param.ArrayOrientation);
                if (orientationSelect.HasValue)
                {
                    orientationParameter.SelectedChoice = orientationParameter.Choices.First(
                        choice => Object.Equals(choice.Value, orientationSelect.Value));
                }
            }

            return true;
        }

        /// <summary>
        /// Public Shell Command for InputOutputGroup.
        /// </summary>
        public static readonly ICommandEx InputOutputGroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.InputOutputGroupTitle,
            UniqueId = UniqueIdPrefix + "InputOutputGroupCommand",
            Weight = 0.3F
        };

        /// <summary>
        /// Public Command instance for Radio button/button input command.
        /// </summary>
        public static readonly ICommandEx RadioButtonInputCommand =
            new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = UniqueIdPrefix + "RadioButtonInputCommand",
                LabelTitle = LocalizedStrings.ParameterInputRadioButtonTitle,
                Weight = 0.85
            }.SetParameter(ParameterCallDirection.Input);

        /// <summary>
        /// Public Command instance for Radio button/button output command.
        /// </summary>
        public static readonly ICommandEx RadioButtonOutputCommand =
            new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = UniqueIdPrefix + "RadioButtonOutputCommand",
                LabelTitle = LocalizedStrings.ParameterOutputRadioButtonTitle,
                Weight = 0.86
            }.SetParameter(ParameterCallDirection.Output);

        /// <summary>
        /// Public Command instance for Radio button/button input and output command.
        /// </summary>
        public static readonly ICommandEx RadioButtonInputAndOutputCommand =
            new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
            {
                UIType = "radioButton",
                UniqueId = UniqueIdPrefix + "RadioButtonInputAndOutputCommand",
                LabelTitle = LocalizedStrings.ParameterInputAndOutputRadioButtonTitle,
                Weight = 0.87
            }.SetParameter(ParameterCallDirection.InputAndOutput);

        /// <summary>
        /// Each radio button carries its own ParameterCallDirection through SetParameter. A button
        /// is checked only when that direction equals the one returned by GetCommonCallDirection,
        /// so when that returns null no button is checked. Returning true keeps all three buttons
        /// enabled.
        /// </summary>
        private static bool CanExecuteParameterInputOutputCommand(ICommandParameter parameter,
           IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var parameterChoice = (ParameterCallDirection)parameter.Parameter;

            var selectedChecked = GetCommonCallDirection(selection.OfType<MatlabParameterViewModel>());

            CheckableCommandParameter.SetChecked(parameter, parameterChoice == selectedChecked);
            return true;
        }

        /// <summary>
        /// Applies the clicked button's direction to every selected parameter view model. Unlike
        /// the other commands, it reads MatlabParameterViewModel items directly and casts their
        /// Parameter to MatlabParameter.
        /// </summary>
        private static void ExecuteParameterInputOutputCommand(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var inputOrOutput = (ParameterCallDirection)parameter.Parameter;
            var matlabParameters = selection.OfType<MatlabParameterViewModel>().Select(vm => (MatlabParameter)vm.Parameter).ToList();
            if (matlabParameters.IsEmpty())
            {
                return;
            }
            // Parameters already in the chosen direction are not filtered out here, so every
            // selected parameter gets its own TransactUser call within the atomic action.
            using (matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (MatlabParameter param in matlabParameters)
                {
                    // TransactUser runs the visibility update for each parameter as a separately
                    // named user transaction.
                    param.TransactionManager.TransactUser("Set parameter input or output", () => param.UpdateDiagramParameterVisibility(inputOrOutput));
                }
            }
        }

        /// <summary>
        /// Used only by the orientation visibility check. Like any Enumerable.All call, it is true
        /// for an empty selection.
        /// </summary>
        private static bool DoAllSelectedParametersHaveInput(IEnumerable<MatlabParameter> selection)
        {
            return selection.All(param => param.IsInput);
        }

        /// <summary>
        /// True for an empty selection as well, which is why the dimension box can stay visible
        /// with nothing selected.
        /// </summary>
        private static bool AreAllSelectedParametersArrays(IEnumerable<MatlabParameter> selection)
        {
            return selection.All(param => param.DataType.IsNonTypeDefedArray());
        }
        
        /// <summary>
        /// Each parameter's rank from GetRankIfNonTypeDefedArray is cast to uint before
        /// GetCommonValue compares them. The resulting nullable uint feeds both the dimension
        /// update and the orientation update.
        /// </summary>
        private static uint? GetCommonRankOfSelection(IEnumerable<MatlabParameter> selection)
        {
            return selection.GetCommonValue(param => (uint)param.DataType.GetRankIfNonTypeDefedArray());
        }

        #region helpers

        /// <summary>
        /// Works out each view model's direction with GetCallDirection and reduces them through
        /// GetCommonValue to a nullable direction.
        /// </summary>
        private static ParameterCallDirection? GetCommonCallDirection(IEnumerable<MatlabParameterViewModel> selection)
        {
            return selection.GetCommonValue(param => GetCallDirection(param));
        }

        /// <summary>
        /// Derives the direction from which of the Input and Output items exist and are visible. A
        /// null item counts as hidden.
        /// </summary>
        private static ParameterCallDirection GetCallDirection(MatlabParameterViewModel parameterViewModel)
        {
            bool isInputVisible = parameterViewModel.Input != null && parameterViewModel.Input.Visible;
            bool isOutputVisible = parameterViewModel.Output != null && parameterViewModel.Output.Visible;

            // A hidden input returns Output whether or not the output is visible, so both hidden,
            // or both null, also gives Output. A visible input with a hidden output gives Input,
            // and both visible gives InputAndOutput.
            if (!isInputVisible)
            {
                return ParameterCallDirection.Output;
            }
            else if (!isOutputVisible)
            {
                return ParameterCallDirection.Input;
            }
            
            return ParameterCallDirection.InputAndOutput;
        }

        /// <summary>
        /// Determines whether any of the selected parameters has a string data type.
        /// </summary>
        private static bool AnyParameterIsStringType(IEnumerable<MatlabParameter> selection)
        {
            // Any is false for an empty selection, so this check never hides a control when
            // nothing is selected.
            return selection.Any(param => param.DataType.IsString());
        }

        /// <summary>
        /// Converts between a type and its non-typedef'd array form while keeping the element type
        /// taken from GetElementTypeIfNonTypeDefedArray.
        /// </summary>
        private static ValriTor GetArrayOrScalarType(ValriTor type, bool isArray)
        {
            if (type.IsNonTypeDefedArray() == isArray)
            {
                // lv type type already the correct type
                return type;
            }
            var eltType = type.GetElementTypeIfNonTypeDefedArray();
            // MakeArray is called here without a rank, unlike in the dimension command. The scalar
            // branch drops the array wrapper whatever the original rank, so a 2-D array becomes
            // its element type.
            return isArray ? eltType.MakeArray() : eltType;
        }


        #endregion
    }
}

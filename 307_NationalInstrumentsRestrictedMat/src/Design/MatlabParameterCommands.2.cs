/*
 * Defines shell commands that edit the MatlabParameter models behind the current selection: scalar
 * or array shape, array rank, row or column orientation of one-dimensional arrays, call direction,
 * and data type. Most commands pair an update callback, which fills in choices, sets visibility
 * and shows the selection's current value, with an execute callback that applies the user's pick.
 * Each execute callback for shape, rank or orientation first drops parameters that already hold
 * the chosen value. It then wraps one transaction per remaining parameter inside a single atomic
 * action begun on the first parameter's transaction manager. The direction radio buttons carry
 * their ParameterCallDirection as the command parameter, and both of their callbacks read it back.
 */
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Class containing commands for use with the Matlab Node.
    /// </summary>
    public static class MatlabParameterCommands
    {
        /// <summary>
        /// The member order matters: UpdateChooseShape turns a bool into this enum by casting 0 or
        /// 1, so Scalar must stay first and Array second.
        /// </summary>
        private enum ShapeSelection
        {
            Scalar,
            Array
        }

        /// <summary>
        /// Each command's UniqueId is this prefix followed by the command's name.
        /// </summary>
        private const string UniqueIdPrefix = "NI.MatlabInterface:MatlabParameterCommands.";

        /// <summary>
        /// Command that will allow you to set the parameter to scalar or an array
        /// </summary>
        public static readonly ICommandEx ChooseShapeCommand = new ShellSelectionRelayCommand(ExecuteChooseShape, UpdateChooseShape)
        {
            UniqueId = UniqueIdPrefix + @"ChooseShapeCommand",
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_ShapeLabel,
        };

        /// <summary>
        /// Command that will allow you to set the number of dimensions of an array parameter
        /// </summary>
        public static readonly ICommandEx ChooseDimensionCommand = new ShellSelectionRelayCommand(ExecuteChooseDimension, UpdateChooseDimension)
        {
            UniqueId = UniqueIdPrefix + @"ChooseDimensionCommand",
            UIType = "textBox",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_DimensionLabel,
        };

        /// <summary>
        /// Command that will allow you to set a one dimensional array parameter to row or column orientation
        /// </summary>
        public static readonly ICommandEx ChooseOrientationCommand = new ShellSelectionRelayCommand(ExecuteChooseOrientation, UpdateCanChooseOrientation)
        {
            UniqueId = UniqueIdPrefix + @"ChooseOrientationCommand",
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.MatlabParameterCommands_OrientationLabel,
        };

        /// <summary>
        /// One shared choice list that every orientation command parameter reuses; its values are
        /// ArrayOrientation members, so UpdateCanChooseOrientation can match them with Equals
        /// against a parameter's current orientation.
        /// </summary>
        private static readonly IEnumerable<ChoiceCommandParameterChoice> _orientationChoices = new[]
        {
            new ChoiceCommandParameterChoice(ArrayOrientation.RowBased, PlatformImage.NullImage, LocalizedStrings.MatlabParameterCommands_ByRowLabel),
            new ChoiceCommandParameterChoice(ArrayOrientation.ColBased, PlatformImage.NullImage, LocalizedStrings.MatlabParameterCommands_ByColumnLabel)
        };

        /// <summary>
        /// Command that selects the input/output group.
        /// </summary>
        public static readonly ICommandEx InputOutputGroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.InputOutputGroupTitle,

            UniqueId = UniqueIdPrefix + @"InputOutputGroupCommand",
            Weight = 0.30f,
        };

        /// <summary>
        /// Command that allows us to select the input radio button.
        /// </summary>
        public static readonly ICommandEx RadioButtonInputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
        {
            UIType = "radioButton",
            UniqueId = UniqueIdPrefix + @"RadioButtonInputCommand",
            LabelTitle = LocalizedStrings.ParameterInputRadioButtonTitle,
            Weight = 0.85,
        }.SetParameter(ParameterCallDirection.Input);

        /// <summary>
        /// Command that allows us to select the output radio button.
        /// </summary>
        public static readonly ICommandEx RadioButtonOutputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
        {
            UIType = "radioButton",
            UniqueId = UniqueIdPrefix + @"RadioButtonOutputCommand",
            LabelTitle = LocalizedStrings.ParameterOutputRadioButtonTitle,
            Weight = 0.86,
        }.SetParameter(ParameterCallDirection.Output);

        /// <summary>
        /// Command that allows us to select the input and output radio buttons.
        /// </summary>
        public static readonly ICommandEx RadioButtonInputAndOutputCommand = new ShellSelectionRelayCommand(ExecuteParameterInputOutputCommand, CanExecuteParameterInputOutputCommand)
        {
            UIType = "radioButton",
            UniqueId = UniqueIdPrefix + @"RadioButtonInputAndOutputCommand",
            LabelTitle = LocalizedStrings.ParameterInputAndOutputRadioButtonTitle,
            Weight = 0.87,
        }.SetParameter(ParameterCallDirection.InOut);

        /// <summary>
        /// Command that allows us to select the data type for a parameter.
        /// </summary>
        public static readonly DataTypeCommand ChooseDataTypeCommand = new DataTypeCommand(UpdateChooseDataType)
        {
            UniqueId = UniqueIdPrefix + @"ChooseDataTypeCommand",
        };

        /// <summary>
        /// Configures the data type picker's options and always returns true, whatever the
        /// selection holds; a parameter of any other type is left untouched.
        /// </summary>
        private static bool UpdateChooseDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is DataTypeCommandParameter dtcp)
            {
                dtcp.ShowAuto = false;
                dtcp.ShowFixedPoint = false;
                dtcp.ShowOtherTypes = true;
                // Clusters are needed here because the picker also offers multi-dimensional
                // cluster types.
                dtcp.ShowClusterTypes = true; // To allow for clusters and multi-dim clusters
                dtcp.ShowTypeDefinitionTypes = true;
            }
            return true;
        }

        /// <summary>
        /// Switches every selected parameter whose shape differs from the chosen one between scalar
        /// and array, keeping its element type.
        /// </summary>
        private static void ExecuteChooseShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter is ChoiceCommandParameter p))
            {
                return;
            }

            // Chosen holds a ShapeSelection value from the choices built in UpdateChooseShape.
            var setIsArray = (ShapeSelection) p.Chosen == ShapeSelection.Array;
            
            // Parameters that already have the requested shape are filtered out, so they get no
            // transaction.
            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>().Where(param => setIsArray != param.DataType.IsArray())
                .ToList();
            // When nothing needs changing, no atomic action or transaction is opened at all.
            if (matlabParameters.IsEmpty())
            {
                return;
            }

            // The per-parameter transactions opened inside this block are grouped under one atomic
            // action begun on the first parameter's transaction manager.
            using (var atomicTransaction = matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var tr = matlabParameter.TransactionManager.BeginTransaction(
                        $"Set parameter data Shape", TransactionPurpose.Interactive))
                    {
                        // GetArrayOrScalarType keeps the element type; for example, a scalar
                        // becomes an array of that scalar type, and an array becomes its element
                        // type.
                        matlabParameter.SetDataType(GetArrayOrScalarType(matlabParameter.DataType, setIsArray), false);
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Reflects the selection's shape in the radio group and hides it when any selected
        /// parameter is a string.
        /// </summary>
        private static bool UpdateChooseShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var p = (ChoiceCommandParameter)parameter;
            if (p == null)
            {
                return false;
            }

            // Populate the choices
            if (p.Choices == null)
            {
                // Choices are built only the first time this parameter is updated; later updates
                // reuse them.
                p.Choices = new[]
                {
                    new ChoiceCommandParameterChoice(ShapeSelection.Scalar, PlatformImage.NullImage, LocalizedStrings.MatlabParameterCommands_ScalarLabel),
                    new ChoiceCommandParameterChoice(ShapeSelection.Array, PlatformImage.NullImage, LocalizedStrings.MatlabParameterCommands_ArrayLabel)
                };
            }

            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>().ToList();

            // The selection's array-ness is used only when GetCommonValue yields a value;
            // otherwise SelectedChoice keeps whatever it held before.
            var shapeSelect = matlabParameters.GetCommonValue(param =>
                {
                    return param.DataType.IsArray();
                });

            if (shapeSelect.HasValue)
            {
                // Maps true to 1 (Array) and false to 0 (Scalar), which relies on the enum's
                // member order.
                var currentShape = (ShapeSelection) (shapeSelect.Value ? 1 : 0);
                p.SelectedChoice = p.Choices.First(choice => Equals(choice.Value, currentShape));
            }

            p.Visible = !AnyParameterIsStringType(matlabParameters);
            // The command is enabled only when at least one MatlabParameter is selected, even if
            // the radio group is hidden.
            return !matlabParameters.IsEmpty();
        }

        /// <summary>
        /// Rebuilds each selected parameter's type as an array of the rank typed into the text box.
        /// </summary>
        private static void ExecuteChooseDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter is ValueCommandParameter p))
            {
                return;
            }
            // The value is unboxed as uint, the same type UpdateChooseDimension stores from
            // GetCommonRankOfSelection.
            var newRank = (uint)p.Value;

            // Parameters whose rank already equals the new rank are skipped.
            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>().Where(param => (newRank != param.DataType.GetRankIfArray()))
                .ToList();
            if (matlabParameters.IsEmpty())
            {
                return;
            }

            using (var atomicTransaction = matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var tr = matlabParameter.TransactionManager.BeginTransaction(
                        $"Set Array Dimension", TransactionPurpose.Interactive))
                    {
                        // The element type is kept and only the rank changes; for example, a
                        // one-dimensional array of doubles with a new rank of 2 becomes a
                        // two-dimensional array of doubles.
                        matlabParameter.SetDataType(matlabParameter.DataType.GetElementTypeIfArray().MakeArray((int) newRank), false);
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the rank box only for selections made up entirely of non-string arrays, and always
        /// returns true.
        /// </summary>
        private static bool UpdateChooseDimension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter is ValueCommandParameter p))
            {
                return false;
            }

            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>()
                .ToList();

            bool areAllSelectionArrays = AreAllSelectedParametersArrays(matlabParameters);
            bool containsStrings = AnyParameterIsStringType(matlabParameters);

            // All returns true on an empty list and Any returns false, so an empty selection still
            // makes the box visible.
            p.Visible = areAllSelectionArrays && !containsStrings;
            if (p.Visible)
            {
                // The common rank is shown only when the box is visible; a hidden box keeps its
                // previous value.
                var rank = GetCommonRankOfSelection(matlabParameters);
                p.Value = (object) rank;
            }
            return true;
        }

        /// <summary>
        /// Applies the chosen row or column orientation to every selected parameter that does not
        /// already have it.
        /// </summary>
        private static void ExecuteChooseOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter is ChoiceCommandParameter p))
            {
                return;
            }
            // Chosen holds one of the ArrayOrientation values from _orientationChoices.
            var selectedOrientation = (ArrayOrientation)p.Chosen;

            // Parameters already at the selected orientation are filtered out, and nothing is done
            // when none remain.
            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>().Where(param => (selectedOrientation != param.ArrayOrientation))
                .ToList();
            if (matlabParameters.IsEmpty())
            {
                return;
            }

            using (var atomicTransaction = matlabParameters.First().TransactionManager.BeginAtomicAction())
            {
                foreach (var matlabParameter in matlabParameters)
                {
                    using (var tr = matlabParameter.TransactionManager.BeginTransaction(
                        $"Set Array Orientation", TransactionPurpose.Interactive))
                    {
                        // Only ArrayOrientation changes; the data type is left as it is.
                        matlabParameter.ArrayOrientation = selectedOrientation;
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// determine whether the given orientation is visible and settable
        /// </summary>
        private static bool UpdateCanChooseOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var p = (ChoiceCommandParameter)parameter;
            if (p == null)
            {
                return false;
            }

            var matlabParameters = selection
                .Select(a => a.Model).OfType<MatlabParameter>()
                .ToList();

            // Comparing the nullable common rank with 1 is false whenever there is no common rank,
            // which hides the choice.
            var rank = GetCommonRankOfSelection(matlabParameters);
            bool areAllSelectionArrays = AreAllSelectedParametersArrays(matlabParameters);
            bool containsStrings = AnyParameterIsStringType(matlabParameters);
            // Orientation is offered only when every selected parameter's Input is visible.
            bool selectionIsSettable = DoAllSelectedParametersHaveInput(matlabParameters);

            // For example, two one-dimensional numeric arrays whose inputs are visible make the
            // group visible, while a one-dimensional array selected together with a
            // two-dimensional array hides it.
            bool setVisible = rank == 1 && areAllSelectionArrays && !containsStrings && selectionIsSettable;
            if (p.Choices == null)
            {
                // The shared static list is assigned once, so every orientation command parameter
                // refers to the same choices.
                p.Choices = _orientationChoices;
            }
            p.Visible = setVisible;

            if (setVisible) //p is visible then set the toggle to the current setting
            {
                // The current orientation is preselected only when GetCommonValue yields one for
                // the whole selection.
                var orientationSelect = matlabParameters.GetCommonValue(param => param.ArrayOrientation);
                if (orientationSelect.HasValue)
                {
                    p.SelectedChoice = p.Choices.First(choice => Equals(choice.Value, orientationSelect.Value));
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the radio button whose direction matches the first selected parameter view model,
        /// and always reports the command as executable.
        /// </summary>
        private static bool CanExecuteParameterInputOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The direction comes from SetParameter on the radio button's command definition.
            var inputOrOutput = (ParameterCallDirection)parameter.Parameter;
            var matlabParameterSelections = selection.OfType<MatlabParameterViewModel>().First();

            bool inputExists = matlabParameterSelections.Input != null && matlabParameterSelections.Input.Visible;
            bool outputExists = matlabParameterSelections.Output != null && matlabParameterSelections.Output.Visible;

            // The current direction is derived from which terminals are present and visible: both
            // visible give InOut, only the input gives Input, and every other case, including
            // neither being visible, gives Output.
            ParameterCallDirection paramDirection =
                inputExists? (outputExists ? ParameterCallDirection.InOut : ParameterCallDirection.Input):
                              ParameterCallDirection.Output;

            // Each of the three radio buttons runs this check, so exactly one of them matches
            // paramDirection and is checked.
            CheckableCommandParameter.SetChecked(parameter, inputOrOutput == paramDirection);
            return true;
        }

        /// <summary>
        /// Applies the clicked direction to the model of the first selected
        /// MatlabParameterViewModel only.
        /// </summary>
        private static void ExecuteParameterInputOutputCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var inputOrOutput = (ParameterCallDirection)parameter.Parameter;
            var matlabParameter = selection.OfType<MatlabParameterViewModel>().Select(vm => (MatlabParameter)vm.Parameter).First();
            // The visibility change runs inside a user transaction so it is recorded as a single
            // user edit.
            matlabParameter.TransactionManager.TransactUser("Set parameter input or output",
                () =>
                    {
                        matlabParameter.UpdateDiagramParameterVisibility(inputOrOutput);
                    });
        }

        /// <summary>
        /// Reads param.Input.Visible directly on every parameter; an empty selection gives true.
        /// </summary>
        private static bool DoAllSelectedParametersHaveInput(IEnumerable<MatlabParameter> selection)
        {
            return selection.All(param => param.Input.Visible);
        }


        private static bool AreAllSelectedParametersArrays(IEnumerable<MatlabParameter> selection)
        {
            // true if all the selected parameters are arrays
            return selection.All(param => param.DataType.IsArray());
        }

        private static uint? GetCommonRankOfSelection(IEnumerable<MatlabParameter> selection)
        {
            // Each parameter's rank is cast to uint so it matches the value type that
            // ExecuteChooseDimension unboxes.
            return selection.GetCommonValue(param => (uint)param.DataType.GetRankIfArray());
        }

        private static bool AnyParameterIsStringType(IEnumerable<MatlabParameter> selection)
        {
            // Strings are checked separately because the shape, rank and orientation controls are
            // hidden whenever any selected parameter is a string.
            return selection.Any(param => param.DataType.IsString());
        }

        /// <summary>
        /// Converts between a scalar and a one-level array of the same element type, returning the
        /// input type unchanged when it already has the requested shape.
        /// </summary>
        private static ValriTor GetArrayOrScalarType(ValriTor type, bool isArray)
        {
            // if its already array or scalar this doesn't need to be changed
            if (type.IsArray() == isArray)
            {
                return type;
            }

            // Past the early return, the type is an array exactly when a scalar was requested, so
            // elementType is either the array's element type or the scalar itself.
            var elementType = type.IsArray() ? type.GetElementType() : type;
            if (!isArray)
            {
                return elementType;
            }
            // MakeArray is called with no rank here, unlike the explicit rank that
            // ExecuteChooseDimension passes.
            return elementType.MakeArray();
        }
    }
}

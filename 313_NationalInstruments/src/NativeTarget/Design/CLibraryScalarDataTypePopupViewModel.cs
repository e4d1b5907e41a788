//----------------------------------------------------------------------
//
//  File: CLibraryScalarDataTypePopupViewModel.cs
//
//----------------------------------------------------------------------
//   Purpose:
//       Represents the popup window view model for the scalar parameter that is selected in the tree.
//
//---------------------------------------------------------------------

using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Represents the popup window view model for the scalar parameter that is selected in the tree.
    /// </summary>
    internal class CLibraryScalarDataTypePopupViewModel : ElementViewModel
    {
        /// <summary>
        /// These are the values carried by the two pass-by combo choices, and HandlePassByValue
        /// switches on them.
        /// </summary>
        internal enum PassByTypes
        {
            Value,
            PointerToValue
        }

        /// <summary>
        /// Command that shows the name of a library parameter.
        /// </summary>
        public static readonly ICommandEx CLibraryPopupParameterNameCommand;
        /// <summary>
        /// Command that shows a parameter's VI input or output name.
        /// </summary>
        public static readonly ICommandEx CLibraryPopupVINameCommand;
        /// <summary>
        /// Command to set whether a parameter is passed by value or by pointer to value.
        /// </summary>
        public static readonly ICommandEx CLibraryPopupPassByCommand;

        /// <summary>
        /// Two choices, Value and then PointerToValue, built once in the static constructor and
        /// shared by every popup instance.
        /// </summary>
        private static readonly List<ChoiceCommandParameterChoice> _passByList;

        /// <summary>
        /// Initializes a new instance of the <see cref="CLibraryScalarDataTypePopupViewModel"/> class.
        /// </summary>
        /// <param name="element">The element to create the view model for.</param>
        public CLibraryScalarDataTypePopupViewModel(Element element) : base(element)
        {
        }

        /// <summary>
        /// Gets the data type image visual.
        /// </summary>
        public ImageSource DataTypeImageVisual
        {
            get
            {
                // The parent must be a CLibraryFunctionParameterViewModel, or this cast throws.
                return ((CLibraryFunctionParameterViewModel)ParentViewModel).DataTypeImageVisual;
            }
        }

        /// <summary>
        /// Adds three rows to the default group: the library parameter name, the VI input or output
        /// name, and the pass-by combo box.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    context.Add(CLibraryPopupParameterNameCommand, new CLibraryFunctionParameterNameControlFactory());
                    context.Add(CLibraryPopupVINameCommand, new CLibraryVIOutputControlFactory());
                    context.Add(CLibraryPopupPassByCommand, new ChoiceComboBoxFactory());
                }
            }
        }

        #region Command Handlers

        /// <summary>
        /// The name command has no enable check. The VI name command has no label here because
        /// CanHandleVINameCommand sets it for each parameter. Only the pass-by command both
        /// executes and checks.
        /// </summary>
        static CLibraryScalarDataTypePopupViewModel()
        {
            ShellRelayCommand parameterNameCommand = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.CLibraryPopupParameterNameLabel,
                UniqueId = "NI.NativeTarget.Design:CLibraryPopupParameterNameCommand",
                Weight = 0.6
            };
            CLibraryPopupParameterNameCommand = parameterNameCommand;

            ShellSelectionRelayCommand viNameCommand = new ShellSelectionRelayCommand(
                execute: null, 
                canExecute: CanHandleVINameCommand)
            {
                UniqueId = "NI.NativeTarget.Design:CLibraryPopupVINameCommand",
                Weight = 0.65
            };
            CLibraryPopupVINameCommand = viNameCommand;

            ShellSelectionRelayCommand passByValueCommand = new ShellSelectionRelayCommand(
                HandlePassByValue,
                CanHandlePassByValueCommand)
            {
                UniqueId = "NI.NativeTarget.Design:CLibraryPopupPassByCommand",
                LabelTitle = LocalizedStrings.CLibraryPopupPassByLabel,
                Weight = 0.7
            };
            CLibraryPopupPassByCommand = passByValueCommand;

            _passByList = new List<ChoiceCommandParameterChoice>
            {
                new ChoiceCommandParameterChoice(PassByTypes.Value, PlatformImage.NullImage, LocalizedStrings.CLibraryPassByValueIdentifier),
                new ChoiceCommandParameterChoice(PassByTypes.PointerToValue, PlatformImage.NullImage, LocalizedStrings.CLibraryPassByPointerIdentifier)
            };
        }

        /// <summary>
        /// The label follows the parameter's direction: Input shows the VI input label and any
        /// other direction shows the VI output label. The text shown is the parameter's own name.
        /// </summary>
        private static bool CanHandleVINameCommand(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            CLibraryFunctionParameter viParameter = (CLibraryFunctionParameter)selection.First().Model;
            string parameterName = viParameter.ParameterName;
            parameter.LabelTitle = viParameter.ParameterDirection == NationalInstruments.SourceModel.Direction.Input
                ? LocalizedStrings.CLibraryPopupVIInputNameLabel : LocalizedStrings.CLibraryPopupVIOutputNameLabel;
            TextCommandParameter.SetText(parameter, parameterName);
            return true;
        }

        /// <summary>
        /// Changes the parent parameter view model's data type to match the choice. Value
        /// dereferences the current type and PointerToValue wraps it in a pointer. For example,
        /// choosing PointerToValue on a non-pointer type makes it a pointer to that type, and
        /// choosing Value afterwards makes it a non-pointer again. A chosen value that is not a
        /// PassByTypes value is ignored.
        /// </summary>
        private static void HandlePassByValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            CLibraryFunctionParameterViewModel viewModel = (CLibraryFunctionParameterViewModel)selection.First().ParentViewModel;
            object passByValue = ((ChoiceCommandParameter)parameter).Chosen;
            if (passByValue is PassByTypes)
            {
                switch ((PassByTypes)passByValue)
                {
                    case PassByTypes.Value:
                        viewModel.ParameterDataType = viewModel.ParameterDataType.GetDereferenceType();
                        break;
                    case PassByTypes.PointerToValue:
                        viewModel.ParameterDataType = viewModel.ParameterDataType.MakePointer();
                        break;
                }
            }
        }
        /// <summary>
        /// The choices are filled only on the first query, while Choices is still null. The chosen
        /// entry is picked by whether the current type is a pointer, and later queries leave it
        /// alone. The command is enabled only for input parameters, so other directions show the
        /// setting but cannot change it.
        /// </summary>
        private static bool CanHandlePassByValueCommand(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            CLibraryFunctionParameter scalarParameter = (CLibraryFunctionParameter)selection.First().Model;
            ChoiceCommandParameter choiceCommand = (ChoiceCommandParameter)parameter;
            if (choiceCommand.Choices == null)
            {
                var chosenValue = GetPassByTypeForTheParameter(scalarParameter, _passByList);
                choiceCommand.Choices = _passByList;
                choiceCommand.Chosen = chosenValue.Value;
                choiceCommand.Parameter = chosenValue;
            }

            return scalarParameter.ParameterDirection == NationalInstruments.SourceModel.Direction.Input;
        }

        /// <summary>
        /// A non-pointer type maps to the Value entry and a pointer type maps to the PointerToValue
        /// entry. First finds a match because the list passed in holds both entries.
        /// </summary>
        private static ChoiceCommandParameterChoice GetPassByTypeForTheParameter(
            CLibraryFunctionParameter scalarParameter,
            List<ChoiceCommandParameterChoice> passByList)
        {
            if (!scalarParameter.ParameterDatatype.IsPointer())
            {
                return passByList.First(value => value.Value is PassByTypes && (PassByTypes)value.Value == PassByTypes.Value);
            }

            return passByList.First(value => value.Value is PassByTypes && (PassByTypes)value.Value == PassByTypes.PointerToValue);
        }
        #endregion
    }
}

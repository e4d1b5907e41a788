//----------------------------------------------------------------------
//  File: CLibraryReturnParameterPopupViewModel.cs
//----------------------------------------------------------------------
//   Purpose:
//       Represents the popup window view model for the parameter that is selected in the tree.
//---------------------------------------------------------------------

using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Supplies configuration pane content for the return parameter popup: a read-only text box
    /// with the return name, and a combo box that lists void followed by the entry point's eligible
    /// output parameters.
    /// </summary>
    internal class CLibraryReturnParameterPopupViewModel : ElementViewModel
    {
        /// <summary>
        /// A small image in the void type's solid color, built once in the static constructor for
        /// the void entry of the combo box.
        /// </summary>
        private static readonly ImageSource _voidParameterImageInComboBox;
        public static readonly ICommandEx ReturnParameterNameCommand;
        public static readonly ICommandEx VIOutputCommand;

        public CLibraryReturnParameterPopupViewModel(CLibraryEntryPoint element) : base(element)
        {
        }

        /// <summary>
        /// The constructor only accepts a CLibraryEntryPoint, so this cast of Model holds.
        /// </summary>
        private CLibraryEntryPoint EntryPoint
        {
            get
            {
                return (CLibraryEntryPoint)Model;
            }
        }

        /// <summary>
        /// Gets entry point view model.
        /// </summary>
        private CLibraryEntryPointViewModel EntryPointViewModel
        {
            get
            {
                // The view model two levels up must be the entry point view model, or this cast
                // throws.
                return (CLibraryEntryPointViewModel)ParentViewModel.ParentViewModel;
            }
        }

        /// <summary>
        /// Both commands go into the configuration pane's default group. The name uses a read-only
        /// text box and the VI output uses a choice combo box.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    context.Add(ReturnParameterNameCommand, new TextBoxFactory { IsReadOnly = true });
                    context.Add(VIOutputCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }

        #region Command Handlers

        /// <summary>
        /// Neither command has an execute handler, so each acts only through its enable check,
        /// which also fills in the value it displays. Weights 0.6 and 0.65 set their relative
        /// order.
        /// </summary>
        static CLibraryReturnParameterPopupViewModel()
        {
            _voidParameterImageInComboBox = CLibraryDataTypeImages.GenerateSmallImage(NationalInstruments.SourceModel.StockTypeAssets.VoidAssets.SolidColor);
            ShellSelectionRelayCommand returnParameternameCommand = new ShellSelectionRelayCommand(
                execute: null, 
                canExecute: CanHandleParameterNameCommand)
            {
                UniqueId = "NI.NativeTarget.Design:ReturnParameterNameCommand",
                Weight = 0.6,
                LabelTitle = LocalizedStrings.CLibraryPopupParameterNameLabel
            };
            ReturnParameterNameCommand = returnParameternameCommand;
            
            ShellSelectionRelayCommand viOutputCommand = new ShellSelectionRelayCommand(
                execute: null,
                canExecute: CanHandleVIOutputCommand)
            {
                UniqueId = "NI.NativeTarget.Design:VIOutputCommand",
                Weight = 0.65,
                LabelTitle = LocalizedStrings.CLibraryPopupVIOutputNameLabel
            };
            VIOutputCommand = viOutputCommand;
        }

        /// <summary>
        /// Puts the first return parameter's name into the text box and keeps it enabled. The first
        /// item of the selection must be this popup view model.
        /// </summary>
        private static bool CanHandleParameterNameCommand(
           ICommandParameter parameter,
           IEnumerable<IViewModel> selection,
           ICompositionHost host,
           DocumentEditSite site)
        {
            CLibraryReturnParameterPopupViewModel viewModel = (CLibraryReturnParameterPopupViewModel)selection.First();
            CLibraryEntryPointViewModel entryPointViewModel = viewModel.EntryPointViewModel;
            _ = viewModel.EntryPoint;
            string parameterName = entryPointViewModel.ReturnParameterViewModel.First().ParameterName;
            TextCommandParameter.SetText(parameter, parameterName);
            return true;
        }

        /// <summary>
        /// Rebuilds the combo box each time it is queried: a void entry, then each eligible output
        /// parameter, with the current return parameter chosen. Returning false keeps the combo box
        /// disabled, so it only shows the current mapping.
        /// </summary>
        private static bool CanHandleVIOutputCommand(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            CLibraryReturnParameterPopupViewModel viewModel = (CLibraryReturnParameterPopupViewModel)selection.First();
            IEnumerable<CLibraryFunctionParameterViewModel> possibleOutputParameterViewModels = viewModel.GetPossibleOutputParameterViewModels();
            CLibraryFunctionParameterViewModel returnParameter = viewModel.EntryPointViewModel.ReturnParameterViewModel.First();
            // The void entry's value is the return parameter only when its type is void, and null
            // otherwise. For a void return, Chosen below is then the same object as the void
            // entry's value.
            CLibraryFunctionParameterViewModel voidParameterViewModel = returnParameter.ParameterDataType.IsVoid() ? returnParameter : null;
            IEnumerable<ChoiceCommandParameterChoice> choices = PopulatePossibleReturnParameterChoices(possibleOutputParameterViewModels, voidParameterViewModel);
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            choiceParameter.Choices = choices;
            choiceParameter.Chosen = viewModel.EntryPointViewModel.ReturnParameterViewModel.First();
            return false;
        }
        #endregion

        /// <summary>
        /// Creates drop down entries for the void return and the available output parameters.
        /// </summary>
        /// <param name="possibleOutputParameterViewModels">Available output parameters.</param>
        /// <param name="voidParameterViewModel">The return parameter if it is void, otherwise null.</param>
        private static IEnumerable<ChoiceCommandParameterChoice> PopulatePossibleReturnParameterChoices(
            IEnumerable<CLibraryFunctionParameterViewModel> possibleOutputParameterViewModels,
            CLibraryFunctionParameterViewModel voidParameterViewModel)
        {
            // The void entry always comes first, using the shared void image and the localized
            // void name. Each output parameter follows in the order given, with its own type image
            // and name.
            List<ChoiceCommandParameterChoice> choices = new List<ChoiceCommandParameterChoice>();
            ChoiceCommandParameterChoice voidChoice = new ChoiceCommandParameterChoice(voidParameterViewModel, _voidParameterImageInComboBox, LocalizedStrings.CLibraryVoidParameterName);
            choices.Add(voidChoice);
            foreach (var parameterViewModel in possibleOutputParameterViewModels)
            {
                ImageSource imageVisual = parameterViewModel.DataTypeImageVisual;
                ChoiceCommandParameterChoice choice = new ChoiceCommandParameterChoice(parameterViewModel, imageVisual, parameterViewModel.ParameterName);
                choices.Add(choice);
            }
            return choices;
        }

        /// <summary>
        /// Gets the possible output parameters.
        /// </summary>
        private IEnumerable<CLibraryFunctionParameterViewModel> GetPossibleOutputParameterViewModels()
        {
            // Filters the entry point's components with CanBeOutputParameter and maps each one
            // kept to its view model through the active designer.
            List<CLibraryFunctionParameterViewModel> possibleOutputParameterViewModels = new List<CLibraryFunctionParameterViewModel>();
            var editControl = DesignerEditControl.GetActiveDesigner(Host);
            possibleOutputParameterViewModels.AddRange(
                EntryPoint.Components.Where(p => CanBeOutputParameter(p))
                .Select(p => (CLibraryFunctionParameterViewModel)editControl.TryGetViewModelForModel(p)));

            var returnParameterViewModel = EntryPointViewModel.ReturnParameterViewModel.First();

            return possibleOutputParameterViewModels;
        }

        /// <summary>
        /// Accepts a parameter whose direction is not Input, that is not a length parameter, and
        /// whose terminal type is numeric, error or void. For example, an output parameter of
        /// numeric type passes, while any input parameter or length parameter fails. Every
        /// component is cast, so all of them must be CLibraryFunctionParameter.
        /// </summary>
        private bool CanBeOutputParameter(Element parameter)
        {
            CLibraryFunctionParameter viParameter = (CLibraryFunctionParameter)parameter;
            if (viParameter.ParameterDirection != NationalInstruments.SourceModel.Direction.Input && (!(viParameter is CLibraryLengthParameter)))
            {
                var terminalType = NativeMethodParameterType.GetTerminalTypeFromParameterType(viParameter.ParameterDatatype);
                if (terminalType.IsNumeric() || terminalType.IsError() || terminalType.IsVoid())
                {
                    return true;
                }
            }
            return false;
        }
    }
}

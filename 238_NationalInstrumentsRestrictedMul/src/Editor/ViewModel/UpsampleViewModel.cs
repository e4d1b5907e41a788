/*
 * Adds the upsample-specific command content to a sample node's view model: a radio group whose
 * two buttons choose whether the selected Upsample nodes pad with zeroes or with input values.
 * Each button is a shared static selection command. Its can-execute handler copies the selection's
 * UpsampleWithZeroes flag into the command parameter and always returns true. Its execute handler
 * writes true or false to that same flag through a configuration-change helper. The base class
 * decides when AddAdditionalCommandContent runs and uses the arrow icon and image names given
 * here.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// A ViewModel for <see cref="Upsample"/>.
    /// </summary>
    public class UpsampleViewModel : SampleViewModelBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node">The <see cref="Upsample"/> model.</param>
        public UpsampleViewModel(Node node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        protected override void AddAdditionalCommandContent(ICommandPresentationContext context)
        {
            // The group command is passed first, then the zero button and the input button in that
            // order; both buttons read and write the one boolean, so for a single selected node
            // exactly one of their selectors is true.
            ViewModelUtilities.AddRadioButtonGroup(context, _upsampleModeGroupCommand,
                ChangeToUpsampleWithZeroCommand, ChangeToUpsampleWithInputCommand);
        }

        /// <inheritdoc/>
        protected override string ArrowIconName
        {
            get { return "Upsample_40x40.xml"; }
        }

        /// <inheritdoc/>
        protected override string ArrowImageName
        {
            get { return "Upsample"; }
        }

        /// <summary>
        /// Static initializers run in textual order, so this prefix must stay above every command
        /// field that builds its unique ID from it; moved below them, those fields would read null
        /// here.
        /// </summary>
        private static readonly string CommandPrefix = LocalizationHelpers.NotLocalized("Upsample");
        
        /// <summary>
        /// This command has no execute or can-execute handler; it only carries the group label and
        /// the radio-group UI type, and serves as the group argument to AddRadioButtonGroup.
        /// </summary>
        private static readonly ICommandEx _upsampleModeGroupCommand =
            new ShellRelayCommand
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(CommandPrefix, "UpsampleMode"),
                LabelTitle = LocalizedStrings.UpsampleViewModel_UpsampleMode_Label,
                UIType = "radioGroup",
            };

        /// <summary>
        /// The <see cref="ShellSelectionCommand"/> for changing the selected
        /// nodes to add input samples when upsampling.
        /// </summary>
        public static readonly ICommandEx ChangeToUpsampleWithInputCommand =
            new ShellSelectionRelayCommand(
                OnChangeToUpsampleWithInput, CanChangeToUpsampleWithInput)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(
                    CommandPrefix,
                    "UseInputValue"),
                LabelTitle = LocalizedStrings.UpsampleViewModel_UseInputValue_Label,
                UIType = "radioButton",
                SmallImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(UpsampleViewModel),
                        "Editor/Resources/UpsampleWithInput_16x16.png"),
                LargeImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(UpsampleViewModel),
                        "Editor/Resources/UpsampleWithInput_32x32.png"),
            };

        private static bool CanChangeToUpsampleWithZeroes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The selector yields the node's UpsampleWithZeroes value for this parameter, so this
            // button's value follows zero padding; returning true keeps the command enabled for
            // any selection.
            MultirateCommandHelpers.SetParameterValue<Upsample>(parameter,
                selection, node => node.UpsampleWithZeroes);
            return true;
        }

        private static void OnChangeToUpsampleWithZeroes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Passes true as the new value with a getter and a setter for UpsampleWithZeroes, so
            // the helper can read the current flag of each selected Upsample node and assign the
            // new one.
            MultirateCommandHelpers.TransactConfigurationValueChange<Upsample, bool>(
                true, selection, node => node.UpsampleWithZeroes, (node, newValue) => { node.UpsampleWithZeroes = newValue; });
        }

        /// <summary>
        /// The <see cref="ShellSelectionCommand"/> for changing the selected
        /// nodes to add zeroes when upsampling.
        /// </summary>
        public static readonly ICommandEx ChangeToUpsampleWithZeroCommand =
            new ShellSelectionRelayCommand(
                OnChangeToUpsampleWithZeroes, CanChangeToUpsampleWithZeroes)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId(
                    CommandPrefix,
                    "UseZeroValue"),
                LabelTitle = LocalizedStrings.UpsampleViewModel_UseZeroValue_Label,
                UIType = "radioButton",
                SmallImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(UpsampleViewModel),
                        "Editor/Resources/UpsampleWithZero_16x16.png"),
                LargeImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(UpsampleViewModel),
                        "Editor/Resources/UpsampleWithZero_32x32.png"),
            };

        private static bool CanChangeToUpsampleWithInput(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // This selector is the negation of the zero button's: a node with UpsampleWithZeroes
            // false gives true here, so the two buttons never report the same value for one node.
            MultirateCommandHelpers.SetParameterValue<Upsample>(parameter,
                selection, node => !node.UpsampleWithZeroes);
            return true;
        }

        private static void OnChangeToUpsampleWithInput(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Input-value padding is stored as UpsampleWithZeroes set to false; there is no
            // separate flag, so this command and the zero command toggle the same property.
            MultirateCommandHelpers.TransactConfigurationValueChange<Upsample, bool>(
                false, selection, node => node.UpsampleWithZeroes, (node, newValue) => { node.UpsampleWithZeroes = newValue; });
        }
    }
}

/*
 * Exposes two settings of an OpenVIReference node in the configuration pane: a checkbox for
 * simultaneous calls on reentrant VIs and a radio group that picks one of three call options.
 * CreateCommandContent places both commands inside an options group. Each command is a static
 * ShellSelectionRelayCommand. Its can-execute handler copies the selection's shared value into the
 * command parameter so the control shows it, and its execute handler writes the new value to every
 * selected OpenVIReferenceViewModel. Each property setter wraps its model change in its own user
 * transaction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The viewmodel for the <see cref="OpenVIReference"/> model.
    /// </summary>
    public sealed class OpenVIReferenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the command
        /// fields whose UniqueId values are built from it.
        /// </summary>
        private static readonly string _uniqueIdString = "NI.LabVIEW.VI:OpenVIReference.";

        /// <summary>
        /// Creates a new instance of <see cref="OpenVIReferenceViewModel"/>.
        /// </summary>
        /// <param name="element">The <see cref="OpenVIReference"/> model.</param>
        public OpenVIReferenceViewModel(OpenVIReference element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(this, "Design/Resources/OpenVIReference");

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, and the options group is then placed in the
            // configuration pane.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                // The group command supplies the localized Options title and a weight of 0.2.
                using (context.AddGroup(_optionsGroupCommand))
                {
                    context.Add(EnableSimultaneousCallsOnReentrantVIsCommand);
                    // Each dictionary entry becomes one choice, with the enum value as its key, no
                    // image, and the localized string as its label.
                    var choiceParameter = new ChoiceCommandParameter()
                    {
                        Choices = _optionFlagUsageLocalizedStrings.Select(usage => new ChoiceCommandParameterChoice(usage.Key, PlatformImage.NullImage, usage.Value)),
                    };
                    // The radio group is created without its own label because the enclosing group
                    // already carries the title.
                    context.Add(PrepareForCallOptions.SetParameter(choiceParameter), new ChoiceRadioGroupFactory() { CreateLabel = false });
                }
            }
        }

        /// <inheritdoc cref="OpenVIReference.EnableSimultaneousCalls"/>
        public bool EnableSimultaneousCallsOnReentrantVIs
        {
            // The value from GetProperty is cast to bool before it is returned.
            get => (bool)GetProperty<OpenVIReference>(e => e.EnableSimultaneousCalls);
            set
            {
                // The model change happens only inside this transaction. If Execute throws, Commit
                // is never reached and the using block disposes the transaction.
                using (var transaction = TransactionManager.BeginTransaction("Set Enable Simultaneous Calls", TransactionPurpose.User))
                {
                    Execute<OpenVIReference>(model => model.EnableSimultaneousCalls = value);
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc cref="OpenVIReference.CallOptions"/>
        public OpenVIReferenceCallOption ConfiguredCallOption
        {
            // The stored call option is cast back to OpenVIReferenceCallOption.
            get => (OpenVIReferenceCallOption)GetProperty<OpenVIReference>(e => e.CallOptions);
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set Call Options", TransactionPurpose.User))
                {
                    Execute<OpenVIReference>(model => model.CallOptions = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Every choice from the radio group is routed through this one command, with the chosen
        /// enum value carried in the parameter.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand PrepareForCallOptions = new ShellSelectionRelayCommand(OnSelectPrepareForCallOptions, OnCanSelectPrepareForCallOptions)
        {
            UniqueId = _uniqueIdString + nameof(PrepareForCallOptions)
        };
        private static readonly ICommandEx _optionsGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:BehaviorGroupCommand",
            LabelTitle = LocalizedStrings.OpenVIReference_Options,
            Weight = 0.2
        };

        /// <summary>
        /// Each selected OpenVIReferenceViewModel is assigned the chosen option through its
        /// property setter, so each assignment runs in its own transaction. Other view models in
        /// the selection are skipped.
        /// </summary>
        private static void OnSelectPrepareForCallOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            foreach (var selectedModel in selection.OfType<OpenVIReferenceViewModel>())
            {
                selectedModel.ConfiguredCallOption = (OpenVIReferenceCallOption)choiceParameter.Chosen!;
            }
        }

        private static bool OnCanSelectPrepareForCallOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var selectedModels = selection.OfType<OpenVIReferenceViewModel>();
            // The command is enabled only when the selected models share the same
            // CanSetCallOptions result and that result is true. A null common value counts as
            // disabled.
            bool canExecute = selectedModels.Select(t => t.Model as OpenVIReference)
                                            .GetCommonValue(vm => vm.CanSetCallOptions()) ?? false;
            if (choiceParameter is not null)
            {
                // The parameter's chosen value is set to the option the selected nodes share, so
                // the radio group shows the current setting.
                choiceParameter.Chosen = selectedModels.GetCommonValue(vm => vm.ConfiguredCallOption);
            }
            return canExecute;
        }

        /// <summary>
        /// The UIType value of "checkBox" makes this command show as a checkbox. Its UniqueId is
        /// built from the shared prefix.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand EnableSimultaneousCallsOnReentrantVIsCommand = new ShellSelectionRelayCommand(OnSetEnableSimultaneousCallsOnReentrantVIs, OnCanSetEnableSimultaneousCallsOnReentrantVIs)
        {
            UniqueId = _uniqueIdString + "EnableSimultaneousCallsOnReentrantVICommand",
            UIType = "checkBox",
            LabelTitle = LocalizedStrings.OpenVIReference_Options_EnableSimultaneousCallsOnReentrantVIs,
        };

        private static void OnSetEnableSimultaneousCallsOnReentrantVIs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            foreach (OpenVIReferenceViewModel selectedModel in selection.OfType<OpenVIReferenceViewModel>())
            {
                // A missing or non-checkable parameter is treated as unchecked, so false is
                // written.
                selectedModel.EnableSimultaneousCallsOnReentrantVIs = checkableParameter?.IsChecked ?? false;
            }
        }

        private static bool OnCanSetEnableSimultaneousCallsOnReentrantVIs(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            var selectedModels = selection.OfType<OpenVIReferenceViewModel>();
            if (checkableParameter != null)
            {
                // The checkbox state mirrors the common value across the selection.
                checkableParameter.IsChecked = selectedModels.GetCommonValue(vm => vm.EnableSimultaneousCallsOnReentrantVIs);
            }
            // The checkbox is always enabled, whatever the selection holds.
            return true;
        }

        /// <summary>
        /// Holds the three call options and their localized labels, and feeds the radio choices
        /// built in CreateCommandContent.
        /// </summary>
        private static readonly Dictionary<OpenVIReferenceCallOption, string> _optionFlagUsageLocalizedStrings = new()
        {
            { OpenVIReferenceCallOption.SynchronousCall, LocalizedStrings.OpenVIReference_Options_PrepareForSynchronousCall },
            { OpenVIReferenceCallOption.AsynchronousCallWithoutWait, LocalizedStrings.OpenVIReference_Options_PrepareForAsynchronousCallWithoutWait },
            { OpenVIReferenceCallOption.AsynchronousCallWithWait, LocalizedStrings.OpenVIReference_Options_PrepareForAsynchronousCallWithWait },
        };
    }
}

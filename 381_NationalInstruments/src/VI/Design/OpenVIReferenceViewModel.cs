/*
 * Presents an OpenVIReference node on the diagram and adds an options group to its configuration
 * pane, with a checkbox for simultaneous calls on reentrant VIs and a radio group for the call
 * option. The two static selection commands are shared by every instance of this view model. Their
 * can-execute handlers check that the selection holds only OpenVIReference view models and fill
 * the command parameter with the selection's common value. Their execute handlers write the chosen
 * value back through the instance properties, and each property setter wraps its model change in
 * its own transaction, so a selection of several nodes commits one transaction per node.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using ResourceUri = NationalInstruments.SourceModel.ResourceUri;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for an OpenVIReference node.
    /// </summary>
    public sealed class OpenVIReferenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Prefix shared by the unique ids of both option commands, so each id is this prefix
        /// followed by the command's own suffix.
        /// </summary>
        private static readonly string _uniqueIdString = "NI.LabVIEW.VI:OpenVIReference.";
        private static readonly ICommandEx _optionsGroupCommand = new ShellRelayCommand()
        {
            UniqueId = "NI.ConfigurationPaneCommands:BehaviorGroupCommand",
            LabelTitle = LocalizedStrings.OpenVIReference_Options,
            Weight = 0.2,
        };

        /// <summary>
        /// Command that selects the specific command option.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand PrepareForCallOptions =
            new ShellSelectionRelayCommand(OnSelectPrepareForCallOptions, OnCanSelectPrepareForCallOptions)
            {
                UniqueId = _uniqueIdString + "PrepareForCallOptions"
            };

        /// <summary>
        /// Command that selects the enable simultaneous feature.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand EnableSimultaneousCallsOnReentrantVIsCommand =
            new ShellSelectionRelayCommand(OnSetEnableSimultaneousCallsOnReentrantVIs, OnCanSetEnableSimultaneousCallsOnReentrantVIs)
            {
                UniqueId = _uniqueIdString + "EnableSimultaneousCallsOnReentrantVICommand",
                UIType = "checkBox",
                LabelTitle = LocalizedStrings.OpenVIReference_Options_EnableSimultaneousCallsOnReentrantVIs,
            };

        /// <summary>
        /// Each entry becomes one radio choice in CreateCommandContent, with the enum value as the
        /// choice key, which is why param.Chosen can later be cast straight back to
        /// OpenVIReferenceCallOption.
        /// </summary>
        private static readonly Dictionary<OpenVIReferenceCallOption, string> _optionFlagUsageLocalizedStrings = new Dictionary<OpenVIReferenceCallOption, string>()
            {
                { OpenVIReferenceCallOption.SynchronousCall, LocalizedStrings.OpenVIReference_Options_PrepareForSynchronousCall },
                { OpenVIReferenceCallOption.AsynchronousCallWithoutWait, LocalizedStrings.OpenVIReference_Options_PrepareForAsynchronousCallWithoutWait },
                { OpenVIReferenceCallOption.AsynchronousCallWithWait, LocalizedStrings.OpenVIReference_Options_PrepareForAsynchronousCallWithWait }
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenVIReferenceViewModel"/> class.
        /// </summary>
        /// <param name="element">The OpenVIReference element.</param>
        public OpenVIReferenceViewModel(OpenVIReference element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(this, "Design/Resources/OpenVIReference"); }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content goes in first, then the options group inside the configuration pane
            // scope; the nested using blocks close the group before the pane.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(_optionsGroupCommand))
                {
                    context.Add(EnableSimultaneousCallsOnReentrantVIsCommand);

                    // A new parameter is built on every call, with one choice per dictionary entry
                    // and no image.
                    var usageParameter =
                        new ChoiceCommandParameter()
                        {
                            Choices = _optionFlagUsageLocalizedStrings.Select(usage => new ChoiceCommandParameterChoice(usage.Key, PlatformImage.NullImage, usage.Value))
                        };

                    // SetParameter attaches the freshly built choices to the shared command before
                    // it is added, and CreateLabel is false so the factory creates no label for
                    // the radio group.
                    context.Add(PrepareForCallOptions.SetParameter(usageParameter), new ChoiceRadioGroupFactory() { CreateLabel = false });
                }
            }
        }

        /// <summary>
        /// Specifies whether the code interface node can run simultaneously on reentrancy.
        /// </summary>
        public bool EnableSimultaneousCallsOnReentrantVIs
        {
            get
            {
                // The value read from the model comes back untyped and is cast to bool here.
                return (bool)GetProperty<OpenVIReference>(e => e.EnableSimultaneousCalls);
            }

            set
            {
                // Commit runs only after Execute returns, so if Execute throws, the transaction is
                // disposed without being committed.
                using (var transaction = TransactionManager.BeginTransaction("Set Enable Simultaneous Calls"))
                {
                    Execute<OpenVIReference>(model => model.EnableSimultaneousCalls = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The specific way this code interface node will call the VI upon which the RunVI method is called.
        /// </summary>
        public OpenVIReferenceCallOption ConfiguredCallOption
        {
            get
            {
                // The untyped model value is cast to the enum, matching the keys used in the
                // choice dictionary.
                return (OpenVIReferenceCallOption)GetProperty<OpenVIReference>(e => e.CallOptions);
            }

            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set Call Options"))
                {
                    Execute<OpenVIReference>(model => model.CallOptions = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Applies the chosen radio option to each node in the selection. If any selected item is
        /// not an OpenVIReferenceViewModel the handler returns without changing anything, and an
        /// empty selection passes the check but the loop then has nothing to do.
        /// </summary>
        private static void OnSelectPrepareForCallOptions(
                              ICommandParameter parameter,
                              IEnumerable<IViewModel> selection,
                              ICompositionHost host,
                              DocumentEditSite site)
        {
            var param = parameter as ChoiceCommandParameter;
            if (selection.Any() == true)
            { // There is a non-empty selection
                if (selection.All(s => s is OpenVIReferenceViewModel) == false)
                { // Not all nodes in the collection are an 'OpenVIReference' node.
                    return;
                }
            }

            // Cast cannot fail here because the check above has already required every element to
            // be an OpenVIReferenceViewModel; param.Chosen holds the key of the picked choice.
            foreach (var nodeViewModel in selection.Cast<OpenVIReferenceViewModel>())
            {
                nodeViewModel.ConfiguredCallOption = (OpenVIReferenceCallOption)param.Chosen;
            }
        }

        /// <summary>
        /// Decides whether the radio group is enabled and, when a parameter is supplied, sets its
        /// Chosen to the call option the selected nodes share.
        /// </summary>
        private static bool OnCanSelectPrepareForCallOptions(
                                ICommandParameter parameter,
                                IEnumerable<IViewModel> selection,
                                ICompositionHost host,
                                DocumentEditSite site)
        {
            var param = (ChoiceCommandParameter)parameter;
            if (selection.Any() == true)
            { // There is a non-empty selection
                if (selection.All(s => s is OpenVIReferenceViewModel) == false)
                { // Not all nodes in the collection are an 'OpenVIReference' node.
                    return false;
                }
            }

            var nodes = selection.Cast<OpenVIReferenceViewModel>();

            // Comparing with true means the command is enabled only when the common
            // CanSetCallOptions value is exactly true.
            var result = nodes.Select(t => t.Model as OpenVIReference).GetCommonValue(vm => vm.CanSetCallOptions()) == true;

            if (param != null)
            {
                // Chosen is set so the radio group shows the selection's current call option.
                param.Chosen = nodes.GetCommonValue(vm => vm.ConfiguredCallOption);
            }

            return result;
        }

        /// <summary>
        /// Writes the checkbox state to every selected node. A missing checkable parameter gives a
        /// null value, and null, like false, turns the option off, because only a value of true
        /// enables it.
        /// </summary>
        private static void OnSetEnableSimultaneousCallsOnReentrantVIs(
                                ICommandParameter parameter,
                                IEnumerable<IViewModel> selection,
                                ICompositionHost host,
                                DocumentEditSite site)
        {
            var param = parameter as ICheckableCommandParameter;
            if (selection.Any() == true)
            { // There is a non-empty selection
                if (selection.All(s => s is OpenVIReferenceViewModel) == false)
                { // Not all nodes in the collection are an 'OpenVIReference' node.
                    return;
                }
            }

            // The foreach header casts each item directly, relying on the same all-OpenVIReference
            // check as above.
            foreach (OpenVIReferenceViewModel nodeViewModel in selection)
            {
                bool? enable = param == null ? default(bool?) : param.IsChecked;
                nodeViewModel.EnableSimultaneousCallsOnReentrantVIs = enable == true;
            }
        }

        /// <summary>
        /// Once the selection passes the type check the command is always enabled, including for an
        /// empty selection; the handler's other job is to mirror the selection's common flag into
        /// IsChecked.
        /// </summary>
        private static bool OnCanSetEnableSimultaneousCallsOnReentrantVIs(
                                ICommandParameter parameter,
                                IEnumerable<IViewModel> selection,
                                ICompositionHost host,
                                DocumentEditSite site)
        {
            var param = parameter as ICheckableCommandParameter;
            if (selection.Any() == true)
            { // There is a non-empty selection
                if (selection.All(s => s is OpenVIReferenceViewModel) == false)
                { // Not all nodes in the collection are an 'OpenVIReference' node.
                    return false;
                }
            }

            IEnumerable<OpenVIReferenceViewModel> nodes = selection.Cast<OpenVIReferenceViewModel>();

            if (param != null)
            {
                param.IsChecked = nodes.GetCommonValue(vm => vm.EnableSimultaneousCallsOnReentrantVIs);
            }

            return true;
        }
    }
}

/*
 * Supplies the display and configuration behaviour of a timed loop's left timing-source border
 * node. RenderData adds a centred timing-source image after the base images, and
 * CreateCommandContent puts a two-entry timing-source drop-down in the configuration pane's
 * behaviour group. The drop-down uses one command shared by the whole type, built in the static
 * constructor. Its can-execute handler enables it only while no selected node's Source terminal is
 * wired, and marks the choice that every selected node already holds. Its execute handler writes
 * the chosen name and type to all selected nodes in one transaction. ConfigurableInputTerminals
 * hides the Source input from user configuration.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;

using ChoiceCommandParameter = NationalInstruments.Core.ChoiceCommandParameter;
using ChoiceCommandParameterChoice = NationalInstruments.Core.ChoiceCommandParameterChoice;
using NationalInstruments.Controls.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View Model for the LeftTimingSourceBorderNode.
    /// </summary>
    public sealed class LeftTimingSourceBorderNodeViewModel : TimedLoopBuiltInViewModel
    {

        /// <summary>
        /// Static constructor to initialize commands
        /// </summary>
        static LeftTimingSourceBorderNodeViewModel()
        {

            // One command object is built for the whole type, so every instance shares it. The
            // handlers are static and work from the selection passed in rather than from any one
            // view model, and UIType "dropDown" asks for a drop-down control.
            var setTimingSourceShellCommand = new ShellSelectionRelayCommand(HandleSetTimingSource, HandleCanSetTimingSource)
            {
                UniqueId = "NI.TimedLoopBuiltInCommands:TimingSource",
                LabelTitle = LocalizedStrings.TimedLoop_TimingSourceCommand_LabelTitle,
                UIType = "dropDown"
            };

            // The relay command is wrapped in a ShellCommandInstance so CreateCommandContent can
            // attach a fresh choice list to it on each call through SetParameter.
            TimingSourceCommand = new ShellCommandInstance(setTimingSourceShellCommand);
        }

        /// <summary>
        /// Constructor for the LeftTimingSourceBorderNodeViewModel.
        /// </summary>
        /// <param name="element">The LeftTimingSourceBorderNode that underlies this viewmodel.</param>
        public LeftTimingSourceBorderNodeViewModel(LeftTimingSourceBorderNode element) : base(element)
        { }

        /// <summary>
        /// Gets the render data.
        /// </summary>
        /// <value>
        /// The render data.
        /// </value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The timing-source glyph is centred on the node, and Append places it after
                // everything the base class yields.
                var timingSourceContents = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/Resources/TimingSourceBorderNode"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };
                return base.RenderData.Append(timingSourceContents);
            }
        }

        /// <summary>
        /// Creates the command content.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The choices are only added when the model is a LeftTimingSourceBorderNode; otherwise
            // only the base class's command content is present.
            if (this.Model is LeftTimingSourceBorderNode)
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Only the first two entries of TimingSourceChoices are offered, index 0
                    // labelled 1 kHz and index 1 labelled 1 MHz, so that list must hold at least
                    // two entries in that order.
                    TimingSourceChoice[] choices = TimedLoopEnums.TimingSourceChoices();
                    // The 1 MHz entry gets a fourth argument that is false when the node sits
                    // under a local Windows target and true otherwise; IsUnderLocalWindowsTarget
                    // recomputes this every time the content is built.
                    var choiceCommand = new List<ChoiceCommandParameterChoice>()
                    {
                        new ChoiceCommandParameterChoice(choices[0], PlatformImage.NullImage, LocalizedStrings.TimedLoop_TimingSourceCommand_1kHzChoiceName),
                        new ChoiceCommandParameterChoice(choices[1], PlatformImage.NullImage, LocalizedStrings.TimedLoop_TimingSourceCommand_1MHzChoiceName, !IsUnderLocalWindowsTarget())
                    };
                    // SetParameter pairs the shared command with this call's choice list.
                    // HandleCanSetTimingSource marks its chosen value through this parameter, and
                    // HandleSetTimingSource reads it back.
                    var selectChoicesCommand = TimingSourceCommand.SetParameter(new ChoiceCommandParameter() { Choices = choiceCommand });
                    context.Add(selectChoicesCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }

        private bool IsUnderLocalWindowsTarget()
        {
            // Reads the envoy of the true target scope that owns the element. A null envoy counts
            // as not being a local Windows target.
            Envoy targetEnvoy = ((IQualifiedScopeService)this.Element.GetOwningTrueTargetScope()).Envoy;
            // Any target whose envoy carries the InProcessNativeDesktopTarget binding keyword
            // counts as local Windows.
            return targetEnvoy != null && targetEnvoy.BindingKeywords.Contains<BindingKeyword>((BindingKeyword)"InProcessNativeDesktopTarget");
        }

        /// <summary>
        /// Handles the set timing source.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        private static void HandleSetTimingSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen value is cast straight back to TimingSourceChoice, because the choice
            // list was built from TimedLoopEnums.TimingSourceChoices objects.
            TimingSourceChoice selectedTimingSource = (TimingSourceChoice)ChoiceCommandParameter.GetChosen(parameter);
            // All selected border nodes are changed inside one transaction, so the whole selection
            // changes as a single edit.
            selection.GetSelectedModels<LeftTimingSourceBorderNode>().TransactOnElements
                           (description: "change timing sources",
                            change: (borderNode) =>
                            {
                                // Name and type are always written together, because
                                // HandleCanSetTimingSource needs both to match before it marks a
                                // choice as current.
                                borderNode.DefaultTimingSourceName = selectedTimingSource.TimingSourceName;
                                borderNode.DefaultTimingSourceType = selectedTimingSource.TimingSourceType;
                            });
        }

        /// <summary>
        /// Determines whether the timing source can be set.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        private static bool HandleCanSetTimingSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var allSelectedBorderNodes = selection.GetSelectedModels<LeftTimingSourceBorderNode>().ToList();
            // For each selected node, this picks the terminal whose identifier equals the
            // formatted name of the Source input.
            var allTimingSourceTerms = allSelectedBorderNodes.Select(borderNode => borderNode.Terminals.First(term => term.TerminalIdentifier == TimedLoopPassThroughBuiltInHelpers.FormatInputTerminalName(TimingSourceTerminals.Source)) as BorderNodeTerminal).ToList();
            // An empty selection of these nodes yields no terminals, which leaves the command
            // disabled.
            if (allTimingSourceTerms.Count > 0)
            {
                //Check if any TimingSourceTerminals are connected
                if (allTimingSourceTerms.All(term => !term.Connected))
                {
                    // Reached only when none of the Source terminals is wired. A choice is marked
                    // only if every selected node holds its name and type. In a mixed selection,
                    // such as one node at 1 kHz and one at 1 MHz, no choice is marked.
                    foreach (TimingSourceChoice timingSourceChoice in TimedLoopEnums.TimingSourceChoices())
                    {
                        if (allSelectedBorderNodes.All(borderNode => borderNode.DefaultTimingSourceName == timingSourceChoice.TimingSourceName && borderNode.DefaultTimingSourceType == timingSourceChoice.TimingSourceType))
                        {
                            ChoiceCommandParameter.SetChosen((parameter as ChoiceCommandParameter), timingSourceChoice);
                        }
                    }
                    // The command is enabled even when no choice was marked.
                    return true;
                }
            }
            // One wired Source terminal in the selection, or no selected nodes at all, disables
            // the command.
            return false;
        }

        /// <summary>
        /// Gets the configurable input terminals.  The Source input of Timing Source 
        /// should not be configured by the user
        /// </summary>
        /// <value>The configurable input terminals.</value>
        public override IEnumerable<WireableTerminal> ConfigurableInputTerminals
        {
            get
            {
                // This filter matches by substring, so every terminal whose identifier contains
                // the Source name is left out of the user-configurable inputs.
                return base.ConfigurableInputTerminals.Where((terminal) => !terminal.TerminalIdentifier.Contains(TimingSourceTerminals.Source));
            }
        }

        /// <summary>
        /// Command for setting timing sources
        /// </summary>
        public static readonly ICommandEx TimingSourceCommand;
    }
}

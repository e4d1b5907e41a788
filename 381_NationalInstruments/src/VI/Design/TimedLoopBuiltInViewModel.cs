/*
 * Provides view models for timed loop border nodes: the execution system node, built on either a
 * left or right model, and the left timing source node. Each overrides RenderData to append one
 * centered image after whatever the base yields. The timing source view model also owns a shared
 * static drop-down command. CreateCommandContent fills in its two choices,
 * HandleCanSetTimingSource decides availability and preselects the current choice, and
 * HandleSetTimingSource writes the chosen name and type to the selected nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ControlModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Overlays;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    #region Border Node View Models

    /// <summary>
    /// Implementation of the View Model for the execution system border nodes.
    /// </summary>
    public sealed class ExecutionSystemBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Constructor for <see cref="ExecutionSystemBorderNodeViewModel"/> on a <see cref="LeftExecutionSystemBorderNode"/>.
        /// </summary>
        /// <param name="element">The model for this view model.</param>
        public ExecutionSystemBorderNodeViewModel(LeftExecutionSystemBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Constructor for <see cref="ExecutionSystemBorderNodeViewModel"/> on a <see cref="RightExecutionSystemBorderNode"/>.
        /// </summary>
        /// <param name="element">The model for this view model.</param>
        public ExecutionSystemBorderNodeViewModel(RightExecutionSystemBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Gets the bitmap display.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var executionSystemImageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/ExecutionSystemBorderNode"),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                };
                // Append adds the image after every item the base yields, keeping the base content
                // ahead of it in the sequence.
                return base.RenderData.Append(executionSystemImageData);
            }
        }
    }

    /// <summary>
    /// Implementation of the View Model for the timing source border node.
    /// </summary>
    public sealed class LeftTimingSourceBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Command to set the timing sooruce
        /// </summary>
        public static readonly ICommandEx TimingSourceCommand;
        /// <summary>
        /// The static constructor runs once per type before first use, so every instance of this
        /// view model shares the single TimingSourceCommand built here.
        /// </summary>
        static LeftTimingSourceBorderNodeViewModel()
        {
            // Create command wrapper  
            var command = new Controls.Shell.ShellSelectionRelayCommand(HandleSetTimingSource, HandleCanSetTimingSource);
            command.UniqueId = "NI.TimedLoopBuiltInCommands:TimingSource";
            command.LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.TimedLoop_TimingSourceCommand_LabelTitle;
            // The drop-down UI type pairs with the ChoiceCommandParameter that
            // CreateCommandContent sets on this command.
            command.UIType= "dropDown";
            TimingSourceCommand = new ShellCommandInstance(command);
        }
        /// <summary>
        /// Constructor for <see cref="LeftTimingSourceBorderNodeViewModel"/>.
        /// </summary>
        /// <param name="element">The model for this view model.</param>
        public LeftTimingSourceBorderNodeViewModel(LeftTimingSourceBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Gets the bitmap display.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var timingSourceImageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/TimingSourceBorderNode"),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                };
                return base.RenderData.Append(timingSourceImageData);
            }
        }

        /// <summary>
        /// Determine whether set configuration source commands should be included in the shell and on the context menu.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Only a LeftTimingSourceBorderNode model gets the timing source command; any other
            // model keeps just the base content.
            if (Model is LeftTimingSourceBorderNode)
            {
                // The nested using scopes put the command inside the Behavior group of the
                // configuration pane; each scope closes when disposed, so the command must be
                // added inside both.
                using(context.AddConfigurationPaneContent())
                using(context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    var command = TimingSourceCommand;
                    // The parameter is replaced on the shared static command each time content is
                    // built, so the choices reflect the node built most recently. The second
                    // choice gets the negated desktop-target check as its fourth argument.
                    command.SetParameter(new ChoiceCommandParameter()
                    {
                        Choices = new List<ChoiceCommandParameterChoice>(){   
                            new ChoiceCommandParameterChoice(TimedLoopEnums.TimingSourceChoices()[0], PlatformImage.NullImage,  NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.TimedLoop_TimingSourceCommand_1kHzChoiceName), 
                            new ChoiceCommandParameterChoice(TimedLoopEnums.TimingSourceChoices()[1], PlatformImage.NullImage,  NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.TimedLoop_TimingSourceCommand_1MHzChoiceName, !IsUnderDesktopTarget())}
                    });

                    context.Add(command, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Returns true only when the owning target's envoy lists the exact keyword
        /// "InProcessNativeDesktopTarget" and also has a keyword containing "Process.DesktopHost".
        /// A null envoy gives false.
        /// </summary>
        private bool IsUnderDesktopTarget()
        {
            Linking.IQualifiedScopeService scopeService = TargetScopeServiceHelpers.GetOwningTrueTargetScope(this.Element);
            var envoy = scopeService.Envoy;
            if (envoy != null && envoy.BindingKeywords.Contains("InProcessNativeDesktopTarget"))
            {
                var ipeKeyword = envoy.BindingKeywords.Where(bk => bk.Contains("Process.DesktopHost"));
                if (ipeKeyword != null && ipeKeyword.Any()) return true;
            }
            return false;
        }

        /// <summary>
        /// Execute handler of the relay command: applies the chosen TimingSourceChoice to every
        /// selected LeftTimingSourceBorderNode in one transaction named "change timing sources".
        /// </summary>
        private static void HandleSetTimingSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var timingSource = (TimingSourceChoice)ChoiceCommandParameter.GetChosen(parameter);

            selection.GetSelectedModels<LeftTimingSourceBorderNode>().TransactOnElements("change timing sources", borderNode =>
            {
                // Name and type are written together so that the node's defaults stay a pair that
                // HandleCanSetTimingSource can match against one choice.
                borderNode.DefaultTimingSourceName = timingSource.TimingSourceName;
                borderNode.DefaultTimingSourceType = timingSource.TimingSourceType;
            });
        }

        /// <summary>
        /// Can-execute handler: true only when at least one LeftTimingSourceBorderNode is selected
        /// and no selected node's Source input terminal is connected. An empty selection gives
        /// false.
        /// </summary>
        private static bool HandleCanSetTimingSource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // If all the models selected are LeftTimingSourceBorderNodes and none has a configuration already applied.
            List<LeftTimingSourceBorderNode> borderNodes = selection.GetSelectedModels<LeftTimingSourceBorderNode>().ToList();
            // First throws if a selected node has no terminal whose identifier matches the
            // formatted Source input name, so every selected node must have one.
            List<BorderNodeTerminal> timingSourceTerminals =
                borderNodes.Select(borderNode =>
                borderNode.Terminals.First(term => term.TerminalIdentifier == TimedLoopPassThroughBuiltInHelpers.FormatInputTerminalName(TimingSourceTerminals.Source)) as BorderNodeTerminal).ToList();
            if (timingSourceTerminals.Count > 0 && timingSourceTerminals.All(term => !term.Connected))
            {
                TimingSourceChoice[] choices = TimedLoopEnums.TimingSourceChoices();
                foreach (var choice in choices)
                {
                    // A choice is preselected only when all selected nodes share its name and
                    // type. For example, two nodes both on the first choice select it, while one
                    // node on each choice selects nothing. If several choices matched, the last
                    // one in the array would win.
                    if (borderNodes.All(borderNode => borderNode.DefaultTimingSourceName == choice.TimingSourceName && borderNode.DefaultTimingSourceType == choice.TimingSourceType))
                    {
                        ChoiceCommandParameter.SetChosen(parameter as ChoiceCommandParameter, choice);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the terminals that may be configured from within the view.
        /// </summary>
        /// <remarks>
        /// Removes the Source terminal from being shown in the configurable terminals area.
        /// </remarks>
        public override IEnumerable<WireableTerminal> ConfigurableInputTerminals
        {
            get
            {
                return base.ConfigurableInputTerminals.Where(terminal =>
                {
                    // This is a substring test, so any terminal whose identifier includes the
                    // Source name is hidden, not only an exact match.
                    return !terminal.TerminalIdentifier.Contains(TimingSourceTerminals.Source);
                });
            }
        }
    }

    #endregion
}

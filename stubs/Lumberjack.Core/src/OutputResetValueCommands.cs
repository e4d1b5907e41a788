// Stand-in for the data-logging program's core: the configuration pane's commands of an output's reset value (the
// value written when logging stops), which the DAQmx provider's (371) output channels show, written from their calls
// only. The host's help manual topic name and the choice texts are plain values.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.HelpManual;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>Whether the selected outputs write their reset value when logging stops.</summary>
    public sealed class EnableOutputResetValueCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new EnableOutputResetValueCommand());

        private EnableOutputResetValueCommand()
            : base(ConsumerSubsystemChannel.ResetValueEnabledSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.LumberjackCommonCommands:EnableOutputResetValue";
            LabelTitle = Resources.LocalizedStrings.ResetValue;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) =>
            new List<ChoiceCommandParameterChoice>
            {
                new ChoiceCommandParameterChoice(true, "Enabled"),
                new ChoiceCommandParameterChoice(false, "Disabled"),
            };
    }

    /// <summary>The text that tells what an output's reset value does.</summary>
    public sealed class ResetValueDocumentationTextCommand : ShellRelayCommand
    {
        public static ICommandEx Instance => _instance.Value;
        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new ResetValueDocumentationTextCommand());

        private const string Text = "When logging stops, the output is set to its reset value.";

        private ResetValueDocumentationTextCommand()
            : base((parameter, host, site) => { }, (parameter, host, site) => { TextCommandParameter.SetText(parameter, Text); return true; })
        {
            UniqueId = "NI.LumberjackCommonCommands:ResetValueDocumentationText";
        }
    }

    /// <summary>Opens the help manual at the topic of outputs' reset values.</summary>
    public sealed class ResetValueMoreInformationCommand : ShellRelayCommand
    {
        private const string HelpTopic = "output-reset-value";

        public static ICommandEx Instance => _instance.Value;
        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new ResetValueMoreInformationCommand());

        private ResetValueMoreInformationCommand()
            : base(Execute)
        {
            UniqueId = "NI.LumberjackCommonCommands:ResetValueMoreInformation";
            LabelTitle = Resources.LocalizedStrings.MoreInformation;
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            HelpManualHelpers.LaunchHelpForTopic(host, HelpTopic);
    }

    /// <summary>Shows the documentation of the source an output is mapped to, as wrapping text.</summary>
    public class SetMappedSourceDocumentationTextBlock : NationalInstruments.Design.StaticTextFactory
    {
        public SetMappedSourceDocumentationTextBlock()
        {
            CreateLabel = false;
            TextWrapping = System.Windows.TextWrapping.Wrap;
        }
    }
}

using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part of this generation; the VI panel's (351, 381) and the web panels' (219, 235)
    // configuration pane content names these groups in this namespace): the groups of a panel's tab in the configuration
    // pane, and the unique id prefix of the panel window commands grouped in them.

    /// <summary>
    /// The configuration pane groups of a panel's canvas and layout.
    /// </summary>
    public static class GuidelineLayoutCommands
    {
        /// <summary>The prefix of the unique ids of the panel layout and window commands.</summary>
        public const string CommandsUniqueIdPrefix = "NI.GuidelineLayoutCommands:";

        /// <summary>The group of a panel's canvas settings (its background).</summary>
        public static readonly ICommandEx CanvasGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_CanvasGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "CanvasGroupCommand"
        };

        /// <summary>The group of a panel's layout settings (its controls' tab order).</summary>
        public static readonly ICommandEx PanelLayoutGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_PanelLayoutGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "PanelLayoutGroupCommand"
        };

        /// <summary>The group of a panel's canvas size settings.</summary>
        public static readonly ICommandEx CanvasSizeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GuidelineLayoutCommands_CanvasSizeGroupCommandLabel,
            UniqueId = CommandsUniqueIdPrefix + "CanvasSizeGroupCommand"
        };
    }
}

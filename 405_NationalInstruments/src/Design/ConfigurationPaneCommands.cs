using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The groups of the configuration pane, in which view models put their commands (written new with the groups the
    /// panel's commands use); a group's weight places it among the others, top to bottom.
    /// </summary>
    public static partial class ConfigurationPaneCommands
    {
        /// <summary>The configuration pane's group of representation settings.</summary>
        public static readonly ICommandEx RepresentationGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_RepresentationGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:RepresentationGroupCommand",
            Weight = 0.1
        };

        /// <summary>The configuration pane's group of representation element settings.</summary>
        public static readonly ICommandEx RepresentationElementGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_RepresentationElementGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:RepresentationElementGroupCommand",
            Weight = 0.15
        };

        /// <summary>The configuration pane's group of format settings.</summary>
        public static readonly ICommandEx FormatGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_FormatGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:FormatGroupCommand",
            Weight = 0.2
        };

        /// <summary>The configuration pane's group of data items settings.</summary>
        public static readonly ICommandEx DataItemsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_DataItemsGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:DataItemsGroupCommand",
            Weight = 0.25
        };

        /// <summary>The configuration pane's group of items settings.</summary>
        public static readonly ICommandEx ItemsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_ItemsGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:ItemsGroupCommand",
            Weight = 0.3
        };

        /// <summary>The configuration pane's group of a condition's settings (351's disable structure edits its condition there).</summary>
        public static readonly ICommandEx ConfigureConditionGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_ConfigureConditionGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:ConfigureConditionGroupCommand",
            Weight = 0.57
        };

        /// <summary>The configuration pane's group of plots settings.</summary>
        public static readonly ICommandEx PlotsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_PlotsGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:PlotsGroupCommand",
            Weight = 0.35
        };

        /// <summary>The configuration pane's group of scale settings.</summary>
        public static readonly ICommandEx ScaleGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_ScaleGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:ScaleGroupCommand",
            Weight = 0.4
        };

        /// <summary>The configuration pane's group of parts settings.</summary>
        public static readonly ICommandEx PartsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_PartsGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:PartsGroupCommand",
            Weight = 0.45
        };

        /// <summary>The configuration pane's group of behavior settings.</summary>
        public static readonly ICommandEx BehaviorGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_BehaviorGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:BehaviorGroupCommand",
            Weight = 0.5
        };

        /// <summary>The configuration pane's group of a document's localization (351's VI document).</summary>
        public static readonly ICommandEx LocalizationGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_LocalizationCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:LocalizationGroupCommand",
            Weight = 0.52
        };

        /// <summary>The configuration pane's group of programming assistance (the panel reference commands of 351's VI document).</summary>
        public static readonly ICommandEx ProgrammingAssistanceGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_ProgrammingAssistanceGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:ProgrammingAssistanceGroupCommand",
            Weight = 0.53
        };

        /// <summary>The configuration pane's group of adapt to source settings.</summary>
        public static readonly ICommandEx AdaptToSourceGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_AdaptToSourceGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:AdaptToSourceGroupCommand",
            Weight = 0.55
        };

        /// <summary>The configuration pane's group of layout settings.</summary>
        public static readonly ICommandEx LayoutGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_LayoutGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:LayoutGroupCommand",
            Weight = 0.6
        };

        /// <summary>The configuration pane's group of dimensions and size settings.</summary>
        public static readonly ICommandEx DimensionsAndSizeGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_DimensionsAndSizeGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:DimensionsAndSizeGroupCommand",
            Weight = 0.65
        };

        /// <summary>The configuration pane's group of visual style settings.</summary>
        public static readonly ICommandEx VisualStyleGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_VisualStyleGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:VisualStyleGroupCommand",
            Weight = 0.7
        };

        /// <summary>The configuration pane's group of calibration settings (341's hardware).</summary>
        public static readonly ICommandEx CalibrationGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_CalibrationGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:CalibrationGroupCommand",
            Weight = 0.75
        };

        /// <summary>The configuration pane's group of description settings.</summary>
        public static readonly ICommandEx DescriptionGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_DescriptionGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:DescriptionGroupCommand",
            Weight = 0.8
        };

        /// <summary>The configuration pane's group of documentation settings.</summary>
        public static readonly ICommandEx DocumentationGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_DocumentationGroupCommandLabel,
            UniqueId = "NI.ConfigurationPaneCommands:DocumentationGroupCommand",
            Weight = 0.9
        };
    }
}

/*
 * Defines the shunt calibration toolbar commands: a bridge section header, choice commands for the
 * calibration source and shunt element location, a resistance value command, and a link to help.
 * Each value command's Execute writes the chosen value from its parameter into a static property.
 * The last choice is therefore shared by every instance and lasts for the life of the process. The
 * choice constructors seed their parameter from that static value, so a newly created command
 * shows the current selection.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.HelpManual;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System.Collections.Generic;
using LjResources = NationalInstruments.Lumberjack.Core.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// A single shared instance built through the private constructor; Weight is set to 1.
    /// </summary>
    internal sealed class ToolbarCalibrationBridgeSectionCommand : ShellRelayCommand
    {
        /// <summary>
        /// The unique ID for this command
        /// </summary>
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ToolbarCalibrationBridgeSection";

        private ToolbarCalibrationBridgeSectionCommand()
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.Bridge;
            Weight = 1;
        }

        /// <summary>
        /// Gets the instance of this command
        /// </summary>
        public static readonly ICommandEx Instance = new ToolbarCalibrationBridgeSectionCommand();
    }

    internal sealed class SetShuntCalibrationSourceCommand : SetShuntCalibrationValueCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetShuntCalibrationSource";
        public const ShuntCalibrationSource DefaultShuntCalibrationSource = ShuntCalibrationSource.BuiltIn;

        /// <summary>
        /// Maps each of the three selectable sources to its localized label for the choice
        /// parameter.
        /// </summary>
        private static readonly IDictionary<ShuntCalibrationSource, string> _possibleValuesToLabels =
            new Dictionary<ShuntCalibrationSource, string>
            {
                { ShuntCalibrationSource.BuiltIn, LocalizedStrings.ShuntCalibrationSource_BuiltIn },
                { ShuntCalibrationSource.UserProvided, LocalizedStrings.ShuntCalibrationSource_UserProvided },
                { ShuntCalibrationSource.Accessory, LocalizedStrings.ShuntCalibrationSource_Accessory }
            };

        /// <summary>
        /// Starts as BuiltIn, the same value as DefaultShuntCalibrationSource.
        /// </summary>
        public static ShuntCalibrationSource ShuntCalibrationSource { get; private set; } = ShuntCalibrationSource.BuiltIn;

        public SetShuntCalibrationSourceCommand()
            : base(Execute)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ShuntCalibrationSource_LabelTitle;
            CommandParameter = CreateChoiceCommandParameter(_possibleValuesToLabels, ShuntCalibrationSource);
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast requires the parameter to hold a ShuntCalibrationSource; any other value
            // type throws InvalidCastException.
            ShuntCalibrationSource =
                (ShuntCalibrationSource)ValueCommandParameter.GetValue(parameter);
        }
    }

    internal sealed class SetShuntCalibrationLocationCommand : SetShuntCalibrationValueCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetShuntCalibrationLocation";
        public const ShuntElementLocation DefaultShuntElementLocation = ShuntElementLocation.R1;

        /// <summary>
        /// The four locations are passed without explicit labels, unlike the source choices.
        /// </summary>
        private static readonly IEnumerable<ShuntElementLocation> _possibleValues = new[]
        {
            ShuntElementLocation.R1, ShuntElementLocation.R2, ShuntElementLocation.R3, ShuntElementLocation.R4
        };

        public static ShuntElementLocation ShuntElementLocation { get; private set; } = ShuntElementLocation.R1;

        public SetShuntCalibrationLocationCommand()
            : base(Execute)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ShuntCalibrationLocation_LabelTitle;
            CommandParameter = CreateChoiceCommandParameter(_possibleValues, ShuntElementLocation);
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ShuntElementLocation =
                (ShuntElementLocation)ValueCommandParameter.GetValue(parameter);
        }
    }

    internal sealed class SetShuntCalibrationResistanceCommand : SetShuntCalibrationValueCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetShuntCalibrationResistance";
        /// <summary>
        /// These bounds and the default are constants only; nothing in this class checks
        /// ShuntResistance against them.
        /// </summary>
        public const int MaximumShuntResistance = 1000000000;
        public const int MinimumShuntResistance = 0;
        public const int DefaultShuntResistance = 100000;

        /// <summary>
        /// Holds the int default of 0 until Execute first runs. This constructor does not create a
        /// CommandParameter.
        /// </summary>
        public static int ShuntResistance { get; private set; }

        public static ICommandVisualFactory VisualFactory { get; }

        public SetShuntCalibrationResistanceCommand()
            : base(Execute)
        {
            UniqueId = CommandId;
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Unboxing to int requires the parameter value to be a boxed int; a boxed long or
            // double would throw InvalidCastException.
            ShuntResistance =
                (int)ValueCommandParameter.GetValue(parameter);
        }
    }

    internal sealed class ShuntCalibrationMoreInformationCommand : ShellRelayCommand
    {
        private const string HelpTopic = "shunt-calibrating-channels";

        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ShuntCalibrationMoreInformation";

        public ShuntCalibrationMoreInformationCommand()
            : base(Execute)
        {
            UniqueId = CommandId;
            LabelTitle = LjResources.LocalizedStrings.MoreInformation;
        }

        /// <summary>
        /// Opens the help manual at the shunt calibration topic through the composition host.
        /// </summary>
        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            HelpManualHelpers.LaunchHelpForTopic(host, HelpTopic);
        }
    }
}

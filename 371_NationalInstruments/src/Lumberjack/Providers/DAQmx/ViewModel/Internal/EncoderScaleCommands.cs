using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new (declared in no file): the encoder scales' value commands their view models add, in the form of their
    // sibling SetIncrementPerPulseCommand.

    /// <summary>The distance a linear encoder moves per pulse, in the scale's custom unit.</summary>
    internal sealed class SetDistancePerPulseCommand : SetValuePerPulsePropertySymbolCommand
    {
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetDistancePerPulseCommand());

        public static PropertySymbolCommand Instance => _instance.Value;

        private SetDistancePerPulseCommand() : base("NI.FlexLogger.DAQmxCommands:SetDistancePerPulse", LocalizedStrings.DistancePerPulse)
        {
        }
    }

    /// <summary>The pulses an angular encoder gives per revolution.</summary>
    internal sealed class SetPulsesPerRevolutionCommand : ScalePropertySymbolCommand
    {
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetPulsesPerRevolutionCommand());

        public static PropertySymbolCommand Instance => _instance.Value;

        internal static ICommandVisualFactory VisualFactory => ControlFactories.ErrorNumericTextBoxFactory;

        private SetPulsesPerRevolutionCommand()
            : base(PulsesPerRevolutionScalePropertyModel.ValueSymbol, null, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetPulsesPerRevolution";
            LabelTitle = LocalizedStrings.PulsesPerRevolution;
        }
    }
}

using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The reset value of the selected analog outputs (the number written when logging stops). (Written new: the analog
    /// output channel's row needs a number where the digital one offers high and low, SetOutputResetValueEnumCommand.)
    /// </summary>
    internal sealed class SetOutputResetValueCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetOutputResetValueCommand());

        private SetOutputResetValueCommand()
            : base(ConsumerSubsystemChannel.ResetValueSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOutputResetValueCommand";
            LabelTitle = LocalizedStrings.ResetValue;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }
}

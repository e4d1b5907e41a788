using System;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the filter type of selected analog input channels.
    /// </summary>
    internal sealed class SetFilterTypeCommand : SetFilterCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetFilterTypeCommand"/> class.
        /// </summary>
        private SetFilterTypeCommand() : base(LocalizedStrings.FilterType, "NI.FlexLogger.DAQmxCommands:SetFilterTypeEnumCommand")
        {
        }

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetFilterTypeCommand());
    }
}

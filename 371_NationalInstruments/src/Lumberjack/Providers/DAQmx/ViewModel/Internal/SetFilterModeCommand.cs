using System;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the mode of selected analog input channels.
    /// </summary>
    internal sealed class SetFilterModeCommand : SetFilterCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetFilterModeCommand"/> class.
        /// </summary>
        private SetFilterModeCommand()
            : base(LocalizedStrings.FilterMode, "NI.FlexLogger.DAQmxCommands:SetFilterModeEnumCommand")
        {
        }

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetFilterModeCommand());
    }
}

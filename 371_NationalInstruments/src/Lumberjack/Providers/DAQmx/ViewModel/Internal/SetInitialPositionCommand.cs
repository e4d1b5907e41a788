/*
 * Reuses the initial value command for positions by passing its own command id and the
 * InitialPosition label to the protected base constructor.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetInitialPositionCommand : SetInitialValueCommand
    {
        // Needed for WPF binding
        public new static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        // Needed for .NET SelectionCommandExtensionLibrary
        private SetInitialPositionCommand() : base("NI.FlexLogger.DAQmxCommands:SetInitialPosition", LocalizedStrings.InitialPosition)
        {
        }

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInitialPositionCommand());
    }
}

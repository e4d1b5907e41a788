/*
 * Reuses the initial value command for angles by passing its own command id and the InitialAngle
 * label to the protected base constructor.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetInitialAngleCommand : SetInitialValueCommand
    {
        // Needed for WPF binding
        public new static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        // Needed for .NET SelectionCommandExtensionLibrary
        private SetInitialAngleCommand() : base("NI.FlexLogger.DAQmxCommands:SetInitialAngle", LocalizedStrings.InitialAngle)
        {
        }

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInitialAngleCommand());
    }
}

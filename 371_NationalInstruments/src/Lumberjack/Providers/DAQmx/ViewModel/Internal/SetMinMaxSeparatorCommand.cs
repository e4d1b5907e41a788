/*
 * Supplies one shared shell command that binds no model symbol: a relay command whose nine-grid
 * parameter carries only the min/max separator image.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetMinMaxSeparatorCommand : ShellCommandInstance
    {
        public static ICommandEx Instance => _instance.Value;
        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new SetMinMaxSeparatorCommand());
        private SetMinMaxSeparatorCommand()
        {
            // Takes no arguments here, unlike the property-symbol commands in this folder, which
            // are bound to a model symbol.
            Command = new ShellRelayCommand();
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetMinMaxSeparator";
            CommandParameter = new NineGridCommandParameter { Data = new RenderDataCollection(CommandImages.MinMaxSeparatorImage) };
        }
    }
}

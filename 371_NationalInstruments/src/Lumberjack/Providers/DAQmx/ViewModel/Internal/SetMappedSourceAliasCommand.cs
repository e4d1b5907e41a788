/*
 * Exposes a single shared command that reuses the generic mapped source alias base for
 * OutputChannelModel and contributes only the identifier string passed to that base.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the mapped source alias.
    /// </summary>
    /// <seealso cref="NationalInstruments.Lumberjack.Core.Commands.SetMappedSourceAliasCommandBase{NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.OutputChannelModel}" />
    internal sealed class SetMappedSourceAliasCommand : SetMappedSourceAliasCommandBase<OutputChannelModel>
    {
        private SetMappedSourceAliasCommand() :
            base(@"NI.FlexLogger.DAQmxCommands:SetMappedSourceAlias")
        {
        }

        /// <summary>
        /// Callers reach the command only through this property, since the constructor is private;
        /// Lazy builds it on the first read and returns that object thereafter.
        /// </summary>
        public static ICommandEx Instance => _instance.Value;

        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new SetMappedSourceAliasCommand());
    }
}

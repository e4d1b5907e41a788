/*
 * Exposes a single shared DAQmx command that reuses the generic mapped-output base for
 * OutputChannelModel and supplies only its command identifier.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the mapped output.
    /// </summary>
    /// <seealso cref="NationalInstruments.Lumberjack.Core.Commands.SetMappedOutputCommandBase{NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.OutputChannelModel}" />
    internal sealed class SetMappedOutputCommand : SetMappedOutputCommandBase<OutputChannelModel>
    {
        private SetMappedOutputCommand() :
            base(@"NI.FlexLogger.DAQmxCommands:SetMappedOutputCommand")
        {
        }

        /// <summary>
        /// Because the constructor is private, this Lazy-backed property is the only way to obtain
        /// the command, which is built once on its first read.
        /// </summary>
        public static ICommandEx Instance => _instance.Value;

        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new SetMappedOutputCommand());
    }
}

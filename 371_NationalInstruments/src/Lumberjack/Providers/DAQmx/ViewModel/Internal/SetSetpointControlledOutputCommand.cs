/*
 * Exposes a single shared command that reuses the generic setpoint-controlled output base for
 * OutputChannelModel and adds nothing but its identifier.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the setpoint controlled output.
    /// </summary>
    /// <seealso cref="NationalInstruments.Lumberjack.Core.Commands.SetSetpointControlledOutputCommandBase{NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel.OutputChannelModel}" />
    internal sealed class SetSetpointControlledOutputCommand : SetSetpointControlledOutputCommandBase<OutputChannelModel>
    {
        private SetSetpointControlledOutputCommand() :
            base(@"NI.FlexLogger.DAQmxCommands:SetSetpointControlledOutputCommand")
        {

        }

        /// <summary>
        /// With the constructor private, this property is the only route to the command; Lazy
        /// creates it on the first read and reuses it after that.
        /// </summary>
        public static ICommandEx Instance => _instance.Value;

        private static readonly Lazy<ICommandEx> _instance = new Lazy<ICommandEx>(() => new SetSetpointControlledOutputCommand());
    }
}

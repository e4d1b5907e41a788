/*
 * Output channel service for digital output channels. It looks up the channel's PFI line number
 * through the channel's datasheet, using the channel's source.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class DigitalOutputChannelService : OutputChannelService
    {
        public DigitalOutputChannelService(DigitalOutputChannelModel channel)
            : base(channel)
        {
        }

        public DigitalOutputChannelModel Channel => (DigitalOutputChannelModel)base.Channel;

        public override bool TryGetPfiLineNumber(out int pfiLineNumber)
        {
            // The boolean from the datasheet tells whether pfiLineNumber holds a real line number.
            return Channel.Datasheet.TryGetPfiLineNumber(Channel.Source, out pfiLineNumber);
        }
    }
}

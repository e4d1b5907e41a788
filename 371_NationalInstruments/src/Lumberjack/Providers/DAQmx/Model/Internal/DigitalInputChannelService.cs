/*
 * Input channel service for digital input channels. It resolves the channel's PFI line number by
 * asking the channel's datasheet about the channel's source.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class DigitalInputChannelService : InputChannelService
    {
        public DigitalInputChannelService(DigitalInputChannelModel channel)
            : base(channel)
        {
        }

        public DigitalInputChannelModel Channel => (DigitalInputChannelModel)base.Channel;

        public override bool TryGetPfiLineNumber(out int pfiLineNumber)
        {
            // Returns the datasheet's success flag; pfiLineNumber is meaningful only when that
            // flag is true.
            return Channel.Datasheet.TryGetPfiLineNumber(Channel.Source, out pfiLineNumber);
        }
    }
}

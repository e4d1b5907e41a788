using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel
{
    // Written new (declared in no file; the formula model creates one for each channel its text names): the channel a
    // calculated channel reads, mapped to a producer by its full name.
    /// <summary>
    /// A consumer channel of a calculated channel.
    /// </summary>
    public class CalculatedChannelConsumerModel : ConsumerSubsystemChannel
    {
        /// <summary>The element name the channel is saved under (a name no file gives).</summary>
        private const string LocalName = "CalculatedChannelConsumer";

        private const string ProviderNamespace = "http://www.ni.com/Lumberjack.Providers.CalculatedChannel";

        protected CalculatedChannelConsumerModel()
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, ProviderNamespace);

        [XmlParserFactoryMethod(LocalName, ProviderNamespace)]
        public static CalculatedChannelConsumerModel Create(IElementCreateInfo info)
        {
            var consumer = new CalculatedChannelConsumerModel();
            consumer.Initialize(info);
            return consumer;
        }
    }
}

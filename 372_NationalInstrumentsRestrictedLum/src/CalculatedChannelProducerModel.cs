using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel
{
    // Written new (declared in no file; the formula model creates it and reads it back as its producer): the channel a
    // calculated channel produces, under its full name, of the formula's data type and units, at its sample rate.
    /// <summary>
    /// The producer channel of a calculated (formula) channel.
    /// </summary>
    public class CalculatedChannelProducerModel : ProducerSubsystemChannel
    {
        /// <summary>The element name the channel is saved under (a name no file gives).</summary>
        private const string LocalName = "CalculatedChannelProducer";

        /// <summary>The plug-in's namespace, as the formula model saves under.</summary>
        private const string ProviderNamespace = "http://www.ni.com/Lumberjack.Providers.CalculatedChannel";

        protected CalculatedChannelProducerModel()
        {
        }

        protected CalculatedChannelProducerModel(string fullName, string source, ValriTor type, string units, SampleRate sampleRate)
            : base(fullName, source, type, units, sampleRate)
        {
            FullName = fullName;
        }

        public override XName XmlElementName => XName.Get(LocalName, ProviderNamespace);

        /// <summary>Creates an empty channel, as a saved file is read.</summary>
        [XmlParserFactoryMethod(LocalName, ProviderNamespace)]
        public static CalculatedChannelProducerModel Create(IElementCreateInfo info)
        {
            var producer = new CalculatedChannelProducerModel();
            producer.Initialize(info);
            return producer;
        }

        /// <summary>Creates the channel of a formula under <paramref name="fullName"/>.</summary>
        public static CalculatedChannelProducerModel Create(IElementCreateInfo info, string fullName, string source, ValriTor type, string units, SampleRate sampleRate)
        {
            var producer = new CalculatedChannelProducerModel(fullName, source, type, units, sampleRate);
            producer.Initialize(info);
            return producer;
        }
    }
}

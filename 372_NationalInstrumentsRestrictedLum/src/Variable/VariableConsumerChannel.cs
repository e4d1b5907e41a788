using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Variable
{
    // Written new (declared in no file; its setpoint target reads and writes its value): a variable, an output channel
    // whose value a setpoint sets.
    /// <summary>
    /// The consumer channel of a variable: the value it holds (saved).
    /// </summary>
    public class VariableConsumerChannel : ConsumerSubsystemChannel
    {
        /// <summary>The element name the channel is saved under (a name no file gives).</summary>
        private const string LocalName = "VariableConsumerChannel";

        /// <summary>The plug-in's namespace, as the formula model saves under.</summary>
        private const string ProviderNamespace = "http://www.ni.com/Lumberjack.Providers.CalculatedChannel";

        private static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<VariableConsumerChannel>(nameof(Value), 0d);

        protected VariableConsumerChannel()
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, ProviderNamespace);

        /// <summary>Creates an empty variable, as a saved file is read.</summary>
        [XmlParserFactoryMethod(LocalName, ProviderNamespace)]
        public static VariableConsumerChannel Create(IElementCreateInfo info)
        {
            var channel = new VariableConsumerChannel();
            channel.Initialize(info);
            return channel;
        }

        /// <summary>The variable's value (saved).</summary>
        public double Value
        {
            get { return ImmediateValueOrDefault<double>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }
    }
}

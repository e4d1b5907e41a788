/*
 * Defines a counter input channel model that the persistence layer can build from an XML element
 * matched by local name and namespace, or that code can build from an alias and a source. Both
 * factory methods construct the object and then call Initialize before returning it. The datasheet
 * comes from the module's chassis proxy on CompactRio devices and from the shared datasheet
 * factory otherwise. Compatibility holds only with other channels of this sealed type.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    public sealed class LegacyCounterInputChannelModel : CounterInputChannelModel
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create both use these two constants, so
        /// changing either one changes which stored elements map to this class.
        /// </summary>
        private const string LocalName = "LegacyCounterInputChannel";

        private const string XmlNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        /// <summary>
        /// Private constructors make the Create methods the only way to get an instance.
        /// </summary>
        private LegacyCounterInputChannelModel() { }

        private LegacyCounterInputChannelModel(string userAlias, string source) : base(userAlias, source) { }

        public override XName XmlElementName => XName.Get(LocalName, XmlNamespace);

        /// <summary>
        /// 20.0e6 is 20,000,000.
        /// </summary>
        internal override double MaximumSampleRate => 20.0e6;

        /// <summary>
        /// Creates a <see cref="LegacyCounterInputChannelModel"/>.
        /// </summary>
        /// <param name="info">Information about the element being created.</param>
        /// <returns>Model instance after being created.</returns>
        [XmlParserFactoryMethod(LocalName, XmlNamespace)]
        public static LegacyCounterInputChannelModel Create(IElementCreateInfo info)
        {
            var model = new LegacyCounterInputChannelModel();
            model.Initialize(info);
            return model;
        }

        public static LegacyCounterInputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            var model = new LegacyCounterInputChannelModel(userAlias, source);
            model.Initialize(info);
            return model;
        }

        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            // On CompactRio, the composite datasheet is read from the chassis proxy and
            // hardwareIdentifier is not used.
            if (ModuleModel.DeviceFamily == DeviceFamily.CompactRio)
            {
                return ModuleModel.DAQmxChassisModelProxy.CompositeCounterDatasheetForLegacyCounters;
            }
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(hardwareIdentifier);
        }

        internal override bool IsCompatibleCore(InputChannelModel other)
        {
            return other is LegacyCounterInputChannelModel;
        }
    }
}

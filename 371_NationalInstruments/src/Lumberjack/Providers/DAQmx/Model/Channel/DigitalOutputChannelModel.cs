/*
 * Models a digital output channel. It persists under its own XML element name, accepts Boolean
 * values between 0 and 1 measured in level units, and supplies a digital output datasheet, channel
 * service and details provider. Two factories exist: the parameterless one is registered for the
 * XML parser, and the other builds a channel from an alias and a source. Both factories call
 * Initialize after construction, and Initialize sets the range and units.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal class DigitalOutputChannelModel : OutputChannelModel
    {
        const string LocalName = "DigitalOutputChannel";

        /// <summary>
        /// Used only by the parser factory. Unlike the alias/source constructor, it registers no
        /// supported data type.
        /// </summary>
        private DigitalOutputChannelModel()
        {

        }

        private DigitalOutputChannelModel(string userAlias, string source) : base(userAlias, source)
        {
            // Boolean is the only value type this channel accepts.
            SupportedDataTypes.Add(new SupportedDataType(SolvaNia.Boolean));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, @"http://www.ni.com/FlexLogger/DAQmx");
            }
        }

        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Appends version zero of the DAQmx namespace to the base class's compatible
                // namespaces, so the parser accepts elements written under it.
                return base.ParsableNamespaceVersionCompatibility.Concat(
                    new ParsableNamespaceVersionCompatibility(@"http://www.ni.com/FlexLogger/DAQmx", NamespaceSchema.VersionZero).ToEnumerable());
            }
        }

        internal IDigitalOutputDatasheet Datasheet
        {
            get
            {
                // The explicit cast throws InvalidCastException if the base datasheet is not a
                // digital output datasheet.
                return (IDigitalOutputDatasheet)base.Datasheet;
            }
        }

        [XmlParserFactoryMethod(LocalName, @"http://www.ni.com/FlexLogger/DAQmx")]
        public static DigitalOutputChannelModel Create(IElementCreateInfo info)
        {
            var element = new DigitalOutputChannelModel();
            element.Initialize(info);
            return element;
        }

        public static DigitalOutputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            var element = new DigitalOutputChannelModel(userAlias, source);
            element.Initialize(info);
            return element;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            // The base class initializes first, so the range and units set below replace any
            // defaults it assigns.
            base.Initialize(info);
            // A range of 0 to 1 matches the two Boolean levels, false and true.
            ExpectedMaximum = 1;
            ExpectedMinimum = 0;
            Units = LocalizedStrings.Level;
        }

        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalOutputDatasheet(hardwareIdentifier);
        }

        internal override bool IsCompatibleCore(OutputChannelModel other)
        {
            // Compatibility depends only on type, so any two digital output channels match
            // whatever their sources.
            return other is DigitalOutputChannelModel;
        }

        internal override IChannelService CreateChannelService()
        {
            return new DigitalOutputChannelService(this);
        }

        public override QueryResult<T> QueryService<T>()
        {
            // IDetailsProvider requests get a shared singleton. Because of the `as T` cast, the
            // result is null if that singleton does not implement T. Every other service type
            // falls through to the base class.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(DigitalOutputChannelDetailsProvider.Instance as T);
            }
            return base.QueryService<T>();
        }
    }
}

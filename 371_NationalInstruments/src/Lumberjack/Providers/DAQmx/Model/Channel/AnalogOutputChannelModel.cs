/*
 * Models an analog output channel as a source-model element named in the DAQmx namespace. There
 * are two creation paths. The parameterless constructor is used by the Create overload marked as
 * the XML parser factory for this element name. The alias-and-source constructor is used by the
 * other Create overload and registers the double analog waveform and double data types. Both
 * overloads call Initialize right after construction. On top of OutputChannelModel, the class adds
 * type-based timing compatibility, an analog output datasheet and its own details provider.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Represents a model for an analog output channel.
    /// </summary>
    internal class AnalogOutputChannelModel : OutputChannelModel
    {
        /// <summary>
        /// Both XmlElementName and the parser factory attribute use this name, so they stay in
        /// agreement; changing it changes the element name that is written and parsed.
        /// </summary>
        private const string LocalName = "AnalogOutputChannel";

        private AnalogOutputChannelModel()
        {
        }

        private AnalogOutputChannelModel(string userAlias, string source) : base(userAlias, source)
        {
            // The supported data types are added only on this path, first the waveform type and
            // then the scalar double; the parser path adds none here.
            SupportedDataTypes.Add(new SupportedDataType(SolvaNia.DoubleAnalogWaveform));
            SupportedDataTypes.Add(new SupportedDataType(SolvaNia.Double));
        }

        /// <summary>
        /// The element name combines the local name with the DAQmx namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, NamespaceNames.DAQmx);

        /// <summary>
        /// DAQmx schema version zero is appended to whatever namespace compatibility the base class
        /// declares.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility =>
            base.ParsableNamespaceVersionCompatibility.Concat(
            new[]
            {
                new ParsableNamespaceVersionCompatibility(NamespaceNames.DAQmx, NamespaceSchema.VersionZero)
            });

        /// <summary>
        /// Creates an analog output channel model.
        /// </summary>
        /// <param name="info">Information that describes the element to create.</param>
        /// <returns>AnalogOutputChannelModel.</returns>
        [XmlParserFactoryMethod(LocalName, NamespaceNames.DAQmx)]
        public static AnalogOutputChannelModel Create(IElementCreateInfo info)
        {
            var elem = new AnalogOutputChannelModel();
            // Initialize runs on the fresh instance before it is returned.
            elem.Initialize(info);
            return elem;
        }

        /// <summary>
        /// Creates an analog output channel model.
        /// </summary>
        /// <param name="info">Information that describes the element to create.</param>
        /// <param name="userAlias">The associated device user alias.</param>
        /// <param name="source">Value of the source (or physical channel).</param>
        /// <returns>AnalogOutputChannelModel</returns>
        public static AnalogOutputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            var elem = new AnalogOutputChannelModel(userAlias, source);
            elem.Initialize(info);
            return elem;
        }

        /// <inheritdoc cref="OutputChannelModel.IsCompatibleCore(OutputChannelModel)" />
        internal override bool IsCompatibleCore(OutputChannelModel other)
        {
            // Compatibility depends only on type, so any other AnalogOutputChannelModel qualifies
            // whatever its device or source.
            return other is AnalogOutputChannelModel;
        }

        /// <inheritdoc cref="OutputChannelModel.CreateDatasheet(HardwareIdentifier)" />
        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            // This uses the same factory call as the analog output provider's CreateDatasheet, so
            // the model and the provider describe a device with the same datasheet kind.
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogOutputDatasheet(hardwareIdentifier);
        }

        /// <inheritdoc cref="Element.QueryService{T}" />
        public override QueryResult<T> QueryService<T>()
        {
            // A request for IDetailsProvider returns the shared instance without consulting the
            // base class; every other service type goes to the base.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(AnalogOutputChannelDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
    }
}

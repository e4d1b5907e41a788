/*
 * Sealed model for a DAQmx angular position encoder input. It adds only its XML element name, an
 * AngularPositionEncoderConfigurationMediator, and a factory that the XML parser calls for
 * elements with that name. All channel behaviour comes from PositionEncoderInputModel.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.UI.ConfigurationPage;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Describes configuration for a DAQmx position encoder input channel.
    /// </summary>
    public sealed class AngularPositionEncoderInputModel : PositionEncoderInputModel
    {
        /// <summary>
        /// The persisted element is matched by this name, both in XmlElementName and in the parser
        /// factory attribute.
        /// </summary>
        private const string LocalName = "DAQmxAngularPositionEncoderInputModel";

        /// <summary>
        /// Gets the qualified name for the XML element used to serialize objects of this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        internal override IConfigurationMediator CreateMediator(InputChannelModel channel) => new AngularPositionEncoderConfigurationMediator(channel);

        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static AngularPositionEncoderInputModel Create(IElementCreateInfo info)
        {
            var model = new AngularPositionEncoderInputModel();
            // The model must be initialized with the create info before it is returned.
            model.Initialize(info);
            return model;
        }
    }
}

using System.Xml.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.UI.ConfigurationPage;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents a Linear Encoder Position input channel in DAQmx with the ability to define
    /// the active edge for the first counter, the expected input frequency, the encoder decoding type
    /// and the terminals where the lines of the encoder are connected; it can also define the parameters
    /// to configure properly a Z index.
    /// </summary>
    public sealed class LinearPositionEncoderInputModel : PositionEncoderInputModel
    {
        /// <summary>
        /// Linear Position Encoder input model name in XML.
        /// </summary>
        private const string LocalName = "DAQmxLinearPositionEncoderInputModel";

        #region XmlPersistence

        /// <inheritdoc cref="NationalInstruments.SourceModel.Persistence.IXmlPersistPlugin.XmlElementName" />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxSourceModel.SourceNamespace);

        #endregion

        #region InternalBehaviour

        /// <inheritdoc />
        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            // Position encoders use their own mediator type rather than the linear velocity one.
            return new LinearPositionEncoderConfigurationMediator(channel);
        }

        #endregion

        /// <summary>
        /// Creates a new <see cref="LinearPositionEncoderInputModel"/> by reading the provided XML representation.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxSourceModel.SourceNamespace)]
        public static LinearPositionEncoderInputModel Create(IElementCreateInfo info)
        {
            // Uses the parameterless constructor, which this class leaves public by default.
            var model = new LinearPositionEncoderInputModel();
            model.Initialize(info);
            return model;
        }
    }
}

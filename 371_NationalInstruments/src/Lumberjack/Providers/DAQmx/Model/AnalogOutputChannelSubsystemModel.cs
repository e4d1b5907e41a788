using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Contains the analog output subsystem information.
    /// </summary>
    internal class AnalogOutputChannelSubsystemModel : ChannelSubsystemModel
    {
        #region XML support

        private const string LocalName = "AnalogOutputChannelSubsystemModel";

        private AnalogOutputChannelSubsystemModel()
        {
            // Private so it can only be created from XML.
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Creates a new instance of the analog output subsystem model from the specified xml info.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static AnalogOutputChannelSubsystemModel Create(IElementCreateInfo info)
        {
            var model = new AnalogOutputChannelSubsystemModel();
            // Initialize must run before the model is used.
            model.Initialize(info);
            return model;
        }
        #endregion xml support
        
        #region Model Overrides

        /// <inheritdoc/>
        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders
            => Host.GetSharedExportedValues<IChannelAdapterProvider>().OfType<AnalogOutputChannelAdapterProvider>();

        /// <inheritdoc/>
        internal override string Label => LocalizedStrings.ChannelSubsystemLabel_AnalogOutput;
                                        
        /// <inheritdoc/>
        protected override string IconName => "SignalGeneration";

        /// <inheritdoc />
        protected override string ChannelSubsystemPathName => "AOSubsystem";
        #endregion
    }
}

/*
 * Describes the analog input channel subsystem of a DAQmx device. An instance can only be built
 * through the XML parser factory Create, which runs the inherited Initialize with the element's
 * create info. The model then supplies the base ChannelSubsystemModel with its localized label,
 * icon name and path name. It also narrows the shared channel adapter providers down to the
 * AnalogInputChannelAdapterProvider instances, and reports that tasks may span several devices.
 */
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
    /// Contains the analog input subsystem information.
    /// </summary>
    internal class AnalogInputChannelSubsystemModel : ChannelSubsystemModel
    {
        #region XML support

        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute, so changing it changes
        /// both names together.
        /// </summary>
        private const string LocalName = "AnalogInputChannelSubsystemModel";

        private AnalogInputChannelSubsystemModel()
        {
            // Private so it can only be created from XML.
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Creates a new instance of the analog input subsystem model from the specified xml info.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static AnalogInputChannelSubsystemModel Create(IElementCreateInfo info)
        {
            // Create is the only way to get an instance, so every model has gone through
            // Initialize with the element's create info before anyone uses it.
            var model = new AnalogInputChannelSubsystemModel();
            model.Initialize(info);
            return model;
        }
        #endregion xml support
        
        #region Model Overrides

        /// <inheritdoc/>
        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders
            => Host.GetSharedExportedValues<IChannelAdapterProvider>().OfType<AnalogInputChannelAdapterProvider>();
        
        /// <inheritdoc/>
        internal override string Label => LocalizedStrings.ChannelSubsystemLabel_AnalogInput;
                                            
        /// <inheritdoc/>
        protected override string IconName => "Voltage";

        /// <inheritdoc/>
        protected override string ChannelSubsystemPathName => "AISubsystem";

        /// <inheritdoc/>
        public override bool MultiDeviceTasksSupported => true;
        
        #endregion
    }
}

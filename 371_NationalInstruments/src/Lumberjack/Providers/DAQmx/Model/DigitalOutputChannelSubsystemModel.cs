/*
 * Models one port of output-only digital lines as a channel subsystem. One Create method serves
 * loading from XML and the other creates a model for a known port. The overrides supply the
 * element name, the output-only provider list, the label, the icon name and a path name built from
 * the port number.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class DigitalOutputChannelSubsystemModel : DigitalChannelSubsystemModel
    {
        private const string LocalName = "DigitalOutputChannelSubsystemModel";
        private const string XmlNamespaceName = "http://www.instrumentvendor.example/FlexLogger/DAQmx";

        /// <summary>
        /// Used by the XML parser factory; the port-number constructor is used for new models.
        /// </summary>
        private DigitalOutputChannelSubsystemModel() : base()
        {
        }

        private DigitalOutputChannelSubsystemModel(int portNumber) : base(portNumber)
        {
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, XmlNamespaceName);
            }
        }

        [XmlParserFactoryMethod(LocalName, XmlNamespaceName)]
        public static new DigitalOutputChannelSubsystemModel Create(IElementCreateInfo info)
        {
            var model = new DigitalOutputChannelSubsystemModel();
            model.Initialize(info);
            return model;
        }

        public static DigitalOutputChannelSubsystemModel Create(IElementCreateInfo info, int portNumber)
        {
            var model = new DigitalOutputChannelSubsystemModel(portNumber);
            model.Initialize(info);
            return model;
        }

        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders
        {
            get
            {
                var providers = Host.GetSharedExportedValues<IChannelAdapterProvider>();
                // Only output providers are offered, unlike the bidirectional subsystem, which
                // also takes input providers.
                return providers.OfType<DigitalOutputChannelAdapterProvider>();
            }
        }

        internal override string Label
        {
            get
            {
                // The port number fills the localized format string using the current culture.
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ChannelSubsystemLabel_DigitalOutput, PortNumber);
            }
        }

        protected override string IconName
        {
            get { return "DigitalOutput"; }
        }

        protected override string ChannelSubsystemPathName
        {
            // Port 1, for example, gives DOSubsystem_1.
            get{ return string.Format("DOSubsystem_{0}", PortNumber); }
        }
    }
}

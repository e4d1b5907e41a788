/*
 * Digital input subsystem for one port. It is created either from XML with the parameterless
 * constructor or by its provider with a port number, and each path then calls Initialize. Its
 * label switches wording depending on whether the sample rate level is OnDemand, and both the
 * label and the path name embed the port number.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class DigitalInputChannelSubsystemModel : DigitalChannelSubsystemModel
    {
        private const string LocalName = "DigitalInputChannelSubsystemModel";
        private const string Namespace = DAQmxModelConstants.XmlNamespace;

        public override XName XmlElementName { get; } = XName.Get(LocalName, Namespace);

        private DigitalInputChannelSubsystemModel()
        {
        }

        private DigitalInputChannelSubsystemModel(int portNumber) : base(portNumber)
        {
        }

        [XmlParserFactoryMethod(LocalName, Namespace)]
        public static DigitalInputChannelSubsystemModel Create(IElementCreateInfo info)
        {
            var model = new DigitalInputChannelSubsystemModel();
            model.Initialize(info);

            return model;
        }

        /// <summary>
        /// Used by the provider for each port found; the port is set in the constructor before
        /// Initialize runs.
        /// </summary>
        public static DigitalInputChannelSubsystemModel Create(IElementCreateInfo info, int portNumber)
        {
            var model = new DigitalInputChannelSubsystemModel(portNumber);

            model.Initialize(info);

            return model;
        }

        protected override IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders =>
            Host.GetSharedExportedValues<IChannelAdapterProvider>().OfType<DigitalInputChannelAdapterProvider>();

        internal override string Label
        {
            get
            {
                // OnDemand selects the static digital input wording; any other level gives the
                // ordinary digital input label, and either is formatted with the port number.
                var label = SampleRateLevel == SampleRateLevel.OnDemand ? LocalizedStrings.ChannelSubsystemLabel_StaticDigitalInput
                    : LocalizedStrings.ChannelSubsystemLabel_DigitalInput;
                return string.Format(CultureInfo.CurrentCulture, label, PortNumber);
            }
        }

        protected override string IconName => "DigitalInput";
        /// <summary>
        /// Port 2 gives "DISubsystem_2", so each port's subsystem gets its own path segment.
        /// </summary>
        protected override string ChannelSubsystemPathName => $"DISubsystem_{PortNumber}";
    }
}

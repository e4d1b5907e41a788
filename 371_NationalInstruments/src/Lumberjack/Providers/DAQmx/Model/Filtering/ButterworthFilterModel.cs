using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of filtering for DAQmx channels for an anti-aliasing DSP (digital signal processing) filter
    /// with a Butterworth response and a settable number of poles.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "These classes are instantiated by XML parsers.")]
    public class ButterworthFilterModel : CSeriesDigitalLowpassFilterModel
    {
        /// <summary>
        /// The local element name for a <see cref="ButterworthFilterModel"/>
        /// </summary>
        public const string LocalName = "ButterworthFilterModel";

        /// <inheritdoc />
        internal override Filter Filter { get { return Filter.Butterworth; } }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // This is the XML element name that the factory method below is registered under.
            get { return XName.Get(LocalName, Constants.XmlNamespace); }
        }

        /// <inheritdoc />
        public override IEnumerable<uint> SupportedOrders
        {
            // These are the device's settable pole counts.
            get { return Datasheet.ButterworthFilterOrders; }
        }

        /// <inheritdoc />
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // The response and cutoff are set first, then the order. The base can return early on
            // an invalid cutoff, but the order is still set.
            base.ConfigureHardwareFilter(task, physicalChannelName, filter);
            LowpassFilterConfigurationStrategy.SetFilterOrder(task, physicalChannelName, Order);
        }

        /// <summary>
        /// Creates a ButterworthFilterModel from the specified XML element.
        /// </summary>
        /// <param name="info">Provides information for element creation.</param>
        /// <returns>The created ButterworthFilterModel.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static ButterworthFilterModel Create(IElementCreateInfo info)
        {
            var butterworthFilterModel = new ButterworthFilterModel();
            butterworthFilterModel.Initialize(info);

            return butterworthFilterModel;
        }
    }
}

using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of filtering for DAQmx channels for an anti-aliasing DSP (digital signal processing) filter
    /// with a comb response.
    /// </summary>
    public sealed class CombFilterModel : CSeriesDigitalLowpassFilterModel
    {
        /// <summary>
        /// The local element name for a <see cref="CombFilterModel" />
        /// </summary>
        public const string LocalName = "CombFilterModel";

        /// <inheritdoc />
        internal override Filter Filter { get { return Filter.Comb; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(LocalName, Constants.XmlNamespace); } }

        /// <inheritdoc />
        public override IEnumerable<uint> SupportedOrders { get { return Datasheet.CombFilterOrders; } }

        /// <inheritdoc />
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // The response and cutoff are set before the order. Unlike Butterworth, the order is
            // written directly on the task here, not through the strategy.
            base.ConfigureHardwareFilter(task, physicalChannelName, filter);
            task.SetAIFilterOrder(physicalChannelName, Order);
        }

        /// <summary>
        /// Creates a CombFilterModel from the specified XML element.
        /// </summary>
        /// <param name="info">Provides information for element creation.</param>
        /// <returns>The created CombFilterModel.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static CombFilterModel Create(IElementCreateInfo info)
        {
            var combFilterModel = new CombFilterModel();
            combFilterModel.Initialize(info);

            return combFilterModel;
        }
    }
}

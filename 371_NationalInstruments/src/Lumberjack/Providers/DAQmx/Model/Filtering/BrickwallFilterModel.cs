using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering 
{
    /// <summary>
    /// A model of the configuration of filtering for DAQmx channels for an anti-aliasing DSP (digital signal processing) filter
    /// with a brickwall response and a (device-dependent) fixed number of poles (or taps).
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "These classes are instantiated by XML parsers.")]
    public class BrickwallFilterModel : CSeriesDigitalLowpassFilterModel
    {
        /// <summary>
        /// The local element name for a <see cref="BrickwallFilterModel"/>.
        /// </summary>
        public const string LocalName = "BrickwallFilterModel";

        /// <inheritdoc />
        internal override Filter Filter { get { return Filter.Brickwall; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(LocalName, Constants.XmlNamespace); } }

        /// <inheritdoc />
        public override IEnumerable<uint> SupportedOrders { get { return Datasheet.BrickwallFilterOrders; } }

        /// <summary>
        /// Creates a BrickwallFilterModel from the specified XML element.
        /// </summary>
        /// <param name="info">Provides information for element creation.</param>
        /// <returns>The created BrickwallFilterModel.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static BrickwallFilterModel Create(IElementCreateInfo info)
        {
            var brickwallFilterModel = new BrickwallFilterModel();
            brickwallFilterModel.Initialize(info);

            return brickwallFilterModel;
        }
    }
}

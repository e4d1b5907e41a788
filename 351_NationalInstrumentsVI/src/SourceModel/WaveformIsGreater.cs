using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Xml.Linq;
using Node = NationalInstruments.Dfir.Node;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform overload for opearator IsGreater
    /// </summary>
    [ExportOverloadInformation("NI:IsGreater")]
    public class WaveformIsGreater : WaveformBinaryComparisonOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This string is both the XML element name and the name passed to the base class. Saved
        /// files depend on it.
        /// </summary>
        private const string ElementName = "WaveformOverloadIsGreater";
        /// <summary>
        /// Output terminal identifier handed to the base class.
        /// </summary>
        private const string OutputTerminalIdentifier = "x > y?";

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Initializes a new instance of the WaveformIsGreater class.
        /// </summary>        
        protected WaveformIsGreater() : base(ElementName, OutputTerminalIdentifier) { }

        /// <summary>
        /// Factory method for de-serializing actors that contain a WaveformIsGreater node.
        /// </summary>
        /// <param name="elementCreateInfo">The data that will initialize the created WaveformIsGreater Node</param>
        /// <returns>an initialized WaveformIsGreater node</returns>
        [XmlParserFactoryMethod("WaveformOverloadIsGreater", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformIsGreater Create(IElementCreateInfo elementCreateInfo)
        {
            var waveform = new WaveformIsGreater();
            waveform.Initialize(elementCreateInfo);
            return waveform;
        }

        /// <summary>
        /// Creates a node that implements the 'IsGreater' operation between two waveforms.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the node being built.</param>
        /// <param name="helper">A helper object to aide in the construction of the node.</param>
        /// <returns>A dataflow node of type WaveformIsGreater to represent the operation to be performed.</returns>
        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The Boolean is true only in CompareAggregates mode, and it chooses aggregate
            // comparison over element-by-element comparison.
            return WaveformIsGreaterNode.Create(null, ComparisonMode == ComparisonMode.CompareAggregates);
        }

        /// <summary>
        /// Gets the kind of comparison this node performs.
        /// </summary>
        public override ComparisonNodeKind Kind => ComparisonNodeKind.IsGreater;
    }
}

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
    /// Waveform overload for opearator IsGreaterOrEqual
    /// </summary>
    [ExportOverloadInformation("NI:IsGreaterOrEqual")]
    public class WaveformIsGreaterOrEqual : WaveformBinaryComparisonOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This string is both the XML element name and the name passed to the base class. Saved
        /// files depend on it.
        /// </summary>
        private const string ElementName = "WaveformOverloadIsGreaterOrEqual";
        /// <summary>
        /// Output terminal identifier handed to the base class.
        /// </summary>
        private const string OutputTerminalIdentifier = "x >= y?";

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Initializes a new instance of the WaveformIsGreaterOrEqual class.
        /// </summary>        
        protected WaveformIsGreaterOrEqual() : base(ElementName, OutputTerminalIdentifier) { }

        /// <summary>
        /// Factory method for de-serializing actors that contain a WaveformIsGreaterOrEqual node.
        /// </summary>
        /// <param name="elementCreateInfo">The data that will initialize the created WaveformIsGreaterOrEqual Node</param>
        /// <returns>an initialized WaveformIsGreaterOrEqual node</returns>
        [XmlParserFactoryMethod("WaveformOverloadIsGreaterOrEqual", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformIsGreaterOrEqual Create(IElementCreateInfo elementCreateInfo)
        {
            var waveform = new WaveformIsGreaterOrEqual();
            waveform.Initialize(elementCreateInfo);
            return waveform;
        }

        /// <summary>
        /// Creates a node that implements the 'IsGreaterOrEqual' operation between two waveforms.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the node being built.</param>
        /// <param name="helper">A helper object to aide in the construction of the node.</param>
        /// <returns>A dataflow node of type WaveformIsGreaterOrEqual to represent the operation to be performed.</returns>
        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The Boolean is true only in CompareAggregates mode. Any other mode compares element
            // by element.
            return WaveformIsGreaterOrEqualNode.Create(null, ComparisonMode == ComparisonMode.CompareAggregates);
        }

        /// <summary>
        /// Gets the kind of comparison this node performs.
        /// </summary>
        public override ComparisonNodeKind Kind => ComparisonNodeKind.IsGreaterOrEqual;
    }   
}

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
    /// Waveform overload for opearator IsEqual
    /// </summary>
    [ExportOverloadInformation("NI:IsEqual")]
    public class WaveformIsEqual : WaveformBinaryComparisonOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This string is both the XML element name and the name passed to the base class. Saved
        /// files depend on it.
        /// </summary>
        private const string ElementName = "WaveformOverloadIsEqual";
        /// <summary>
        /// Output terminal identifier handed to the base class.
        /// </summary>
        private const string OutputTerminalIdentifier = "x = y?";

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Initializes a new instance of the WaveformIsEqual class.
        /// </summary>        
        protected WaveformIsEqual() : base(ElementName, OutputTerminalIdentifier) { }

        /// <summary>
        /// Factory method for de-serializing actors that contain a WaveformIsEqual node.
        /// </summary>
        /// <param name="elementCreateInfo">The data that will initialize the created WaveformIsEqual Node</param>
        /// <returns>an initialized WaveformIsEqual node</returns>
        [XmlParserFactoryMethod("WaveformOverloadIsEqual", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformIsEqual Create(IElementCreateInfo elementCreateInfo)
        {
            var waveform = new WaveformIsEqual();
            waveform.Initialize(elementCreateInfo);
            return waveform;
        }

        /// <summary>
        /// Creates a node that implements the 'IsEqual' operation between two waveforms.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the node being built.</param>
        /// <param name="helper">A helper object to aide in the construction of the node.</param>
        /// <returns>A dataflow node of type WaveformIsEqual to represent the operation to be performed.</returns>
        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The Boolean tells the compiler node whether to compare whole aggregates rather than
            // element by element. It is true only in CompareAggregates mode.
            return WaveformIsEqualNode.Create(null, ComparisonMode == ComparisonMode.CompareAggregates);
        }

        /// <summary>
        /// Gets the kind of comparison this node performs.
        /// </summary>
        public override ComparisonNodeKind Kind => ComparisonNodeKind.IsEqual;
    }   
}

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Linq;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;
using PluginNode = NationalInstruments.SourceModel.Node;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform Overload for IsEqualTo0
    /// </summary>
    [ExportOverloadInformation("NI:IsEqualTo0")]
    public class WaveformIsEqualTo0 : WaveformUnaryOperation
    {
        /// <summary>
        /// Element name used for XML persistence. Documentation keys come from RootElementName
        /// instead.
        /// </summary>
        private const string ElementName = "WaveformIsEqualTo0";

        /// <summary>
        /// Initializes a new instance of the WaveformIsEqualTo0 class.
        /// </summary>        
        private WaveformIsEqualTo0() :
            base(new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x = 0?"),
                 new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {
            // The icon geometry is set at construction, before Initialize, so the hotspots exist
            // from the start.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the root element name for documentation keys associated with this node.
        /// </summary>
        protected override string RootElementName => "IsEqualTo0";

        /// <summary>
        /// Factory method for de-serializing actors that contain a WaveformIsEqualTo0 node.
        /// </summary>
        /// <param name="elementCreateInfo">The data that will initialize the created WaveformIsEqualTo0 Node</param>
        /// <returns>an initialized WaveformIsEqualTo0 node</returns>
        [XmlParserFactoryMethod("WaveformIsEqualTo0", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]  
        public static WaveformIsEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the node and
            // it always runs Initialize.
            var newWaveformIsEqualTo0 = new WaveformIsEqualTo0();
            newWaveformIsEqualTo0.Initialize(elementCreateInfo);
            return newWaveformIsEqualTo0;
        }

        /// <summary>
        /// Corrects the state of the node such that the view corresponds with the current underlying model state.
        /// </summary>
        /// <param name="hints">Description of the kind of change that has been made to the underlying model.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                // On a change of bounds alone, only the outputs are rearranged.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            // NodeTerminals is in constructor order: 0 is the Boolean output and 1 is the waveform
            // input. In the 30 x 30 icon both sit at mid-height (y=15) on opposite edges.
            NodeTerminal[] terminals = NodeTerminals.ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Creates a node that implements the 'IsEqualTo0' operation on a waveform.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the node being built.</param>
        /// <param name="helper">A helper object to aide in the construction of the node.</param>
        /// <returns>A dataflow node of type WaveformIsEqualTo0 to represent the operation to be performed.</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The node has no settings to pass to the compiler node.
            return WaveformIsEqualTo0Node.Create(null);
        }
    }   
}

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
    /// Waveform Overload for IsGreaterOrEqualTo0
    /// </summary>
    [ExportOverloadInformation("NI:IsGreaterOrEqualTo0")]
    public class WaveformIsGreaterOrEqualTo0 : WaveformUnaryOperation
    {
        /// <summary>
        /// Element name used for XML persistence. Documentation uses RootElementName.
        /// </summary>
        private const string ElementName = "WaveformIsGreaterOrEqualTo0";

        /// <summary>
        /// Initializes a new instance of the WaveformIsGreaterOrEqualTo0 class.
        /// </summary>        
        private WaveformIsGreaterOrEqualTo0() :
            base(new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x >= 0?"),
                 new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {
            // The icon geometry is set at construction so the hotspots exist before Initialize.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the root element name for documentation keys associated with this node.
        /// </summary>
        protected override string RootElementName => "IsGreaterOrEqualTo0";

        /// <summary>
        /// Factory method for de-serializing actors that contain a WaveformIsGreaterOrEqualTo0 node.
        /// </summary>
        /// <param name="elementCreateInfo">The data that will initialize the created WaveformIsGreaterOrEqualTo0 Node</param>
        /// <returns>an initialized WaveformIsGreaterOrEqualTo0 node</returns>
        [XmlParserFactoryMethod("WaveformIsGreaterOrEqualTo0", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]  
        public static WaveformIsGreaterOrEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so every instance goes through this factory and
            // Initialize.
            var newWaveformIsGreaterOrEqualTo0 = new WaveformIsGreaterOrEqualTo0();
            newWaveformIsGreaterOrEqualTo0.Initialize(elementCreateInfo);
            return newWaveformIsGreaterOrEqualTo0;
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
            // Index 0 is the Boolean output on the right edge and index 1 is the waveform input on
            // the left edge, both at y=15 in a 30 x 30 icon.
            NodeTerminal[] terminals = NodeTerminals.ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Creates a node that implements the 'IsGreaterOrEqualTo0' operation on a waveform.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for the node being built.</param>
        /// <param name="helper">A helper object to aide in the construction of the node.</param>
        /// <returns>A dataflow node of type WaveformIsGreaterOrEqualTo0 to represent the operation to be performed.</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The node has no settings to pass to the compiler node.
            return WaveformIsGreaterOrEqualTo0Node.Create(null);
        }
    }   
}

/*
 * Declares the waveform form of the round-toward-positive-infinity operation as a unary waveform
 * node with an input x and an output whose identifier states the ceiling rule. The output terminal
 * goes to the base constructor first, then the input. The class provides the XML element identity,
 * a 30 by 30 icon layout reapplied on template hints, documentation keys formed from the operation
 * name, and the dataflow node built for the compiler.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [ExportOverloadInformation("NI:RoundTowardPositiveInfinity")]
    public class WaveformRoundTowardPositiveInfinity : WaveformUnaryOperation
    {
        private const string ElementName = "WaveformRoundTowardPositiveInfinity";

        /// <summary>
        /// Private; Create is the only path, and it initializes the node right after constructing
        /// it.
        /// </summary>
        private WaveformRoundTowardPositiveInfinity() : base(new NodeTerminal(Direction.Output,
            SolvaNia.DoubleAnalogWaveform, "ceil(x): smallest int >= x"), new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {
            // Gives the terminals icon hotspots immediately, before any view hint is processed.
            SetIconViewGeometry();
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The operation name without the Waveform prefix; the documentation keys below use the
        /// same prefix.
        /// </summary>
        protected override string RootElementName
        {
            get { return "RoundTowardPositiveInfinity"; }
        }

        /// <summary>
        /// Invoked by the persistence layer for elements with this name and namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformRoundTowardPositiveInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformRoundTowardPositiveInfinity result = new WaveformRoundTowardPositiveInfinity();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Template hints choose between icon and list layout; a bounds-only hint just rearranges
        /// the list view outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
            return;
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and sets the size to 30 by 30.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            var terminalsArray = NodeTerminals.ToArray();
            // (30, 15) centers index 0 on the right edge, and (0, 15) centers index 1 on the left
            // edge.
            terminalsArray[0].Hotspot = new SMPoint(30, 15);
            terminalsArray[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Neither parameter is used; the dataflow node is created with null.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformRoundTowardPositiveInfinityNode.Create(null);
        }

        /// <summary>
        /// Keys join the operation name and the identifier, for example
        /// RoundTowardPositiveInfinity_x for the input; the output key ends with the full "ceil(x):
        /// smallest int &gt;= x" text.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            const string typeName = "RoundTowardPositiveInfinity";
            return ResourceBasedDocumentation.Retrieve(Host, this, typeName + "_" + terminal.TerminalIdentifier);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An display of a WaveformScaleByPowerOf2 method.
    /// </summary>
    [ExportOverloadInformation("NI:ScaleByPowerOf2")]
    public class WaveformScaleByPowerOf2 : WaveformBinaryOverloadNode, IDfirBuilderNodeProvider
    {
        private const string XTerminalId = "x";
        private const string NTerminalId = "n";
        private const string ResultTerminalId = "x*2^n";

        private ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// The name of the element type.
        /// </summary>
        private const string ElementName = "WaveformScaleByPowerOf2";

        /// <summary>
        /// Create a new instance that can be used as XML parser/factory method
        /// </summary>
        /// <param name="elementCreateInfo">The element information passed by the parser.</param>
        /// <returns>A new instance.</returns>
        [XmlParserFactoryMethod("WaveformScaleByPowerOf2", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformScaleByPowerOf2 Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformScaleByPowerOf2 instance = new WaveformScaleByPowerOf2();
            instance.Init(elementCreateInfo);
            return instance;
        }
        /// <summary>
        ///  Constructor of the class.
        /// </summary>
        protected WaveformScaleByPowerOf2() :
            base(ElementName)
        {
            // Item1 and Item2 hold the inputs and Item0 the result, so the enumeration order
            // decides which terminal each hotspot below lands on.
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, XTerminalId),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Int16, NTerminalId),
                Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, ResultTerminalId)
            };

            SetIconViewGeometryCustom();
        }


        /// <summary>
        /// Set terminals hotspots for the icon view geometry
        /// </summary>

        protected void SetIconViewGeometryCustom()
        {
            // Left and Top are kept and only the size is reset, so switching back to icon view
            // does not move the node.
            Bounds = new SMRect(Left, Top, 30, 30);

            // Index 0 is taken to be the output, 1 the x input and 2 the n input, so the node's
            // terminal order is result, x, n.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            //Set icon view hotspots
            terminals[0].Hotspot = new SMPoint(30, 15);
            // On the 30 by 30 icon the output sits mid-right at (30, 15) while x and n share the
            // left edge, at 20 and 5 down.
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// The terminals of this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Init the new instance
        /// </summary>
        /// <param name="info">The IElementCreateInfo for this element.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The terminals are built in the constructor, before Init, so they are reported as
            // inserted only once the base element is initialised.
            Components.ForEach(terminal=>OnComponentInserted(terminal));
        }
        /// <summary>
        /// Arranges the Node in a list formation if in list view.
        /// </summary>
        /// <param name="hints">specify what changed in the frontpanel</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            
            //Set the Terminal hotspot and node size depending on the viewModel
            if (hints.HasTemplateHint())
            {

                if (Template == ViewElementTemplate.Icon)//Icon view 
                {
                    SetIconViewGeometryCustom();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change alone keeps the current template and just moves the outputs back
                // to the right edge at the new width.
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <summary>
        /// Gets the documentation for a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Static documentation for the given terminal, or null if none is found.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Both branches build the resource name as the prefix plus the identifier, so n gives
            // the same key either way.
            if (terminal.TerminalIdentifier == NTerminalId)
            {
                return StaticDocumentation.Retrieve(this, "WaveformScaleByPowerOf2_n");
            }
            
            return StaticDocumentation.Retrieve(this, "WaveformScaleByPowerOf2_" + terminal.TerminalIdentifier);
        }

        /// <summary>
        /// Gets the specific kind of this terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the specific kind of.</param>
        /// <returns>The specific kind of this terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only n gets its own kind, with the terminal id appended; x and the result use the
            // base kind.
            return terminal.TerminalIdentifier == NTerminalId ? $"{SpecificKind}.{NTerminalId}" : base.TerminalSpecificKind(terminal);
        }
        /// <summary>
        /// Builds the Dataflow Intermediate Form node for a node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information required to build this node.</param>
        /// <param name="helper">Useful methods for building a node.</param>
        /// <returns>The DFIR representation of this node.</returns>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The plugin node is created without any terminal information; terminalInfo and helper
            // are not used.
            return Dfir.WaveformScaleByPowerOf2PluginNode.Create(null);
        }

        /// <summary>
        /// This is the property symbol for the Node Terminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformScaleByPowerOf2>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> 
    /// Returns a reference to an active VI in any LabVIEW application, including the LabVIEW Run-Time Engine, on a specified machine through TCP.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", 
        Justification="Intentionally named OpenApplicationReference to match the LabVIEW palette.")]
    public class OpenApplicationReference : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name for this node.
        /// </summary>
        public const string ElementName = "OpenApplicationReference";

        /// <summary>
        /// Provides the symbol for the NodeTerminals property,
        /// which is exposed and serializable.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<OpenApplicationReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Individual terminals for this node.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the OpenApplicationReference node.
        /// </summary>
        protected OpenApplicationReference()
        {
            // Item order: outputs first (error out, application reference), then inputs (error in,
            // timeout ms, port number or service name, machine name). GetDefaultValueForTerminal
            // and SetIconViewGeometry both depend on this order.
            _terminals = new SixItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            // The application reference is produced as a UInt32 value.
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.UInt32, "application reference");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms");
            // The port terminal is typed UInt16, which limits it to values from 0 to 65535.
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.UInt16, "port number or service name");
            _terminals.Item5 = new NodeTerminal(Direction.Input, PFTypes.String, "machine name");
            SetIconViewGeometry();
        }

        /// <summary>
        /// Retrieves all the terminals for this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The XML tag name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, BlockDiagram.BlockDiagramNamespaceString);

        /// <summary>
        /// Returns the default value for a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal of this node.</param>
        /// <returns>The default value for the terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Cases match on terminal.Index. With the constructor order, indices 3 to 5 are the
            // timeout, port and machine name inputs, which take the terminal's own default value.
            // Other indices use the base Node default.
            switch (terminal.Index)
            {
                case 3:
                case 4:
                case 5:
                    return terminal.GetDefaultValueForTerminal();
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Creates a new Open Application Reference in source model form.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        /// <returns>A new instance of an OpenApplicationReference.</returns>
        [XmlParserFactoryMethod(ElementName, BlockDiagram.BlockDiagramNamespaceString)]
        public static OpenApplicationReference Create(IElementCreateInfo elementCreateInfo)
        {
            // Parser factory. Terminals and icon geometry are set up by the constructor before
            // Init applies the stored settings.
            OpenApplicationReference openreference = new OpenApplicationReference();
            openreference.Init(elementCreateInfo);
            return openreference;
        }

        /// <summary>
        /// Arranges the terminals for the current view template.
        /// </summary>
        /// <param name="hints">Hints describing what changed.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out every terminal. A bounds-only change re-arranges just
            // the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Initializes the view elements for this node. This sets up default view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets the size to 40x40. Hotspots are offsets
            // inside it.
            Bounds = new SMRect(Left, Top, 40, 40);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The two outputs sit on the right edge (x 40): error out low at y 35, the reference
            // high at y 5.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            // The four inputs are stacked down the left edge, 10 apart. Machine name is at y 5,
            // port at 15, timeout at 25 and error in at 35, so error in lines up with error out.
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            nodeTerminals[3].Hotspot = new SMPoint(0, 25);
            nodeTerminals[4].Hotspot = new SMPoint(0, 15);
            nodeTerminals[5].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Gets the underlying DFIR node associated with this node. 
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo that identifies terminals.</param>
        /// <param name="helper">The helper with info for the node, terminals, dataflow, data types, etc.</param>
        /// <returns>A DFIR Primitive.</returns>
        /// <remarks>The subclasses of NodeDfirProvider should implement all or almost all the conversion logic in
        /// this method.</remarks>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is built without reading any state from this node. The terminal info
            // and helper are not used.
            return OpenApplicationReferencePrimitive.Create(null);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Returns x+y.
    /// </summary>
    [ExportOverloadInformation("NI:Add")]
    public sealed class TimestampAdd : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Order is fixed: output at 0, x at 1, y at 2, and the accessors below index by these
        /// positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private const string XTerminalId = "x";
        private const string YTerminalId = "y";
        private const string ResultTerminalId = "x+y";
        private const string ElementName = "TimestampAdd";

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);}
        }

        /// <summary>
        /// Factory method which will be called to instantiate a <see cref="TimestampAdd" /> instance
        /// </summary>
        /// <param name="elementCreateInfo">Element Creation Info</param>
        /// <returns>The TimestampAdd parsed from XML</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampAdd Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TimestampAdd();
            element.Initialize(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        private TimestampAdd()
        {
            // x and y are both timestamps, as is the result.
            var terminal1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Timestamp, XTerminalId);
            var terminal2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Timestamp, YTerminalId);
            var result = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Timestamp, ResultTerminalId);
            // The output is placed first so that index 0 is the result.
            _terminals = new[] { result, terminal1, terminal2 }.ToReadOnlyList();
            SetIconViewGeometry();
        }

        /// <summary>
        /// Sets the tip/tail and hotspots of the nodes in Icon View.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The node is a fixed 30 by 30 icon.
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // hotspots
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            // The output is on the right at mid-height (30,15), and the inputs are on the left at
            // y=5 and y=20.
            nodeTerminals[1].Hotspot = new SMPoint(0, 5);
            nodeTerminals[2].Hotspot = new SMPoint(0, 20);
        }

        #region Model Composition
        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Terminal for the output of this node
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Terminal for the x input of this node
        /// </summary>
        public NodeTerminal XTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Terminal for the y input of this node
        /// </summary>
        public NodeTerminal YTerminal
        {
            get { return _terminals[2]; }
        }
        #endregion

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Each fixed terminal is reported as inserted after base initialization so that it is
            // registered with the node.
            foreach (var element in this.Components)
            {
                OnComponentInserted(element);
            }
        }
        #region View Composition
        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node, while a bounds-only change moves just
            // the output terminals to the right edge.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }
        #endregion

        #region Compilation
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the timestamp add primitive; the terminal info and helper are not used.
            return NationalInstruments.VI.Dfir.TimestampAddPrimitive.Create(null);
        }

        private static string TerminalHelpIdentifier(Terminal terminal)
        {
            // Any non-input terminal maps to ".sum" and both inputs share ".input", so the help
            // cannot tell x from y.
            return terminal.Direction != NationalInstruments.SourceModel.Direction.Input ? ".sum" : ".input";
        }
        #endregion

        #region Specific Kind
        /// <summary>
        /// Gets the tag name for IHelp. IHelp uses "specific kind" tags to associate a URL with a 
        /// model element.
        /// </summary>
        /// <param name="terminal"><see cref="Terminal"/> for which the Specific Kind will be returned</param>
        /// <returns>Runtime name to be used when searching for application help</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return (this.SpecificKind + TerminalHelpIdentifier(terminal));
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampAdd>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}

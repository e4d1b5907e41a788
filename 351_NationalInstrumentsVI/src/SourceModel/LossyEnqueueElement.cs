/*
 * Defines a fixed-shape diagram node with three inputs (queue, element, error in) and four outputs
 * (queue out, overflow element, overflow?, error out). The constructor fills one ordered
 * collection, and every named terminal accessor and the icon layout find terminals by their
 * position in it. That construction order is therefore the contract the rest of the class relies
 * on. The XML parser creates instances through Create, EnsureView switches between the icon layout
 * and the base list layouts, and BuildDfirNode maps the node to one Dfir primitive without reading
 * the terminal info.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A Lossy Enqueue Element
    /// </summary>
    public class LossyEnqueueElement : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Construction

        private LossyEnqueueElement()
        {
            // Order matters: indexes 0 to 2 are the inputs and 3 to 6 the outputs, matching the
            // accessors below and the hotspots in SetIconViewGeometry, so inserting or reordering
            // a terminal shifts all of them.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.VoidQueue, "queue"), 
                new NodeTerminal(Direction.Input, SolvaNia.Void, "element"), 
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"), 
                new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"), 
                new NodeTerminal(Direction.Output, SolvaNia.Void, "overflow element"), 
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "overflow?"), 
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
            };

            // Applies the 40 by 40 icon geometry during construction, so a new node already has
            // bounds and hotspots before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            // Positional lookup with a cast; the cast holds because the constructor adds only
            // NodeTerminal instances to the collection.
            get { return (NodeTerminal)_terminals[0]; }
        }
        /// <summary>
        /// Gets the value in terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }
        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }
        /// <summary>
        /// Gets the reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }
        /// <summary>
        /// Gets the overflowed value out terminal.
        /// </summary>
        public NodeTerminal OverflowedValueOutTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }
        /// <summary>
        /// Gets the overflowed terminal.
        /// </summary>
        public NodeTerminal OverflowedTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }
        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        #endregion

        #region Serialization

        private const string ElementName = "LossyEnqueueElement";

        readonly OwnerComponentCollection _terminals;

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // The same collection serves as the node's child set and as the index source for
                // the terminal accessors.
                return _terminals;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Constructor for parser.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LossyEnqueueElement Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor has already built the terminals and icon geometry before
            // Initialize receives the parser's create info.
            var node = new LossyEnqueueElement();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion

        #region Overrides

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout: the icon template gets the fixed
            // geometry, and any other template uses the base list arrangement. A bounds-only hint
            // rearranges just the list outputs, and a hint with neither flag leaves the layout
            // unchanged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // OfType keeps collection order, so array index i is the same terminal as
            // _terminals[i].
            var baseTerms = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs sit on the left edge (x = 0) at y 5, 15 and 35; error in skips y 25 so it
            // lines up with error out at y 35 on the right.
            baseTerms[0].Hotspot = new SMPoint(0.0f, 5.0f);
            baseTerms[1].Hotspot = new SMPoint(0.0f, 15.0f);
            baseTerms[2].Hotspot = new SMPoint(0.0f, 35.0f);

            // Outputs sit on the right edge (x = 40) every 10 units from y 5 to y 35, one row per
            // output.
            baseTerms[3].Hotspot = new SMPoint(40.0f, 5.0f);
            baseTerms[4].Hotspot = new SMPoint(40.0f, 15.0f);
            baseTerms[5].Hotspot = new SMPoint(40.0f, 25.0f);
            baseTerms[6].Hotspot = new SMPoint(40.0f, 35.0f);
        }

        #endregion

        #region IDfirBuilderNodeProvider members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Both parameters are unused, so every instance yields the same primitive regardless
            // of wiring.
            return Dfir.LossyEnqueueElementPrimitive.Create(null);
        }

        #endregion

        #region Property Symbols

        /// <summary>
        /// Exposing the symbol for the layout info.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<LossyEnqueueElement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }

}

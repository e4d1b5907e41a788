using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Used to represent the pattern match primitive.
    /// </summary>
    public class MatchPattern : Primitive
    {
        /// <summary>
        /// Terminals are appended in a fixed order, and every accessor and the icon layout read
        /// them by index, so inserting or reordering one shifts all of them.
        /// </summary>
        private MatchPattern()
        {
            // The collection needs its owner before terminals are added.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "string"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "regular expression"));
            // The label records that the offset defaults to 0 when the input is left unwired.
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Int32, "offset (0)"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.String, "before substring"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.String, "match substring"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.String, "after substring"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Int32, "offset past match"));
            // Hotspots are assigned here so a freshly built node is laid out as an icon before any
            // view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The NodeTerminal that represents the initial string to consider.
        /// </summary>
        public NodeTerminal StringInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[0];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the regular expression to match.
        /// </summary>
        public NodeTerminal PatternTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[1];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the character offset in the input string to start at.
        /// </summary>
        public NodeTerminal OffsetInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[2];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the output before portion of the string.
        /// </summary>
        public NodeTerminal BeforeStringTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[3];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the output matched substring.
        /// </summary>
        public NodeTerminal MatchStringTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[4];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the output after portion of the string.
        /// </summary>
        public NodeTerminal AfterStringTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[5];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the offset past the end of the match.
        /// </summary>
        public NodeTerminal OffsetOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[6];
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            { return _terminals; }
        }

        /// <summary>
        /// Does the following:
        /// 1. Creates a SourceModel for the <see cref="MatchPattern"/> primitive.
        /// 2. Initializes the <see cref="MatchPattern"/> primitive as a <see cref="Primitive"/> node.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MatchPattern Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new MatchPattern();
            // Initialize runs after the constructor so persisted state is applied on top of the
            // default terminals.
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // Visitors that know virtual-instrument primitives get the specific callback; any
            // other visitor falls back to the generic node handling.
            IVirtualInstrumentVisitor visitable = visitor as IVirtualInstrumentVisitor;
            if (visitable != null)
            {
                visitable.VisitMatchPattern(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change relays out the whole node, while a bounds change only moves the
            // output terminals to the new right edge.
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
            // The icon is a fixed 40 by 40 square that keeps its current position.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Index order matches the constructor: three inputs on the left edge, then four
            // outputs on the right edge.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            // The offset input sits at y 35, leaving a gap at y 25 where no input is placed.
            terminals[2].Hotspot = new SMPoint(0, 35);
            // x 40 equals the fixed width, placing the outputs on the right border.
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(40, 15);
            terminals[5].Hotspot = new SMPoint(40, 25);
            terminals[6].Hotspot = new SMPoint(40, 35);
        }

        private const string ElementName = "MatchPattern";
        private readonly OwnerComponentCollection _terminals;
        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }
}

/*
 * Models a string search node with three inputs and three outputs held in a fixed read-only list.
 * The constructor builds the list with the outputs first and the inputs last. The accessors,
 * Components and the icon layout all read the list by that position. Create wraps construction
 * with Initialize, and EnsureView chooses between the fixed icon layout and the list-view
 * arrangements.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Search or Split String node
    /// </summary>
    public class SearchOrSplitString : Primitive
    {
        /// <summary>
        /// Used both by the parser attribute on Create and by XmlElementName, so the two names
        /// match.
        /// </summary>
        private const string ElementName = "SearchOrSplitString";
        /// <summary>
        /// The order is fixed at construction: indices 0 to 2 are outputs and 3 to 5 are inputs.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The 'offset of match' terminal
        /// </summary>
        public NodeTerminal OffsetOutTerminal => _terminals[0];

        /// <summary>
        /// The 'match + rest of string' terminal
        /// </summary>
        public NodeTerminal MatchStringTerminal => _terminals[1];

        /// <summary>
        /// The 'substring before match' terminal
        /// </summary>
        public NodeTerminal BeforeStringTerminal => _terminals[2];

        /// <summary>
        /// The 'offset' terminal
        /// </summary>
        public NodeTerminal OffsetInTerminal => _terminals[3];

        /// <summary>
        /// The 'search string/char' terminal
        /// </summary>
        public NodeTerminal SearchStringTerminal => _terminals[4];

        /// <summary>
        /// The 'string' terminal
        /// </summary>
        public NodeTerminal StringInTerminal => _terminals[5];

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SearchOrSplitString
           Create(IElementCreateInfo elementCreateInfo)
        {
            // The terminals and their hotspots exist before Initialize runs on the element.
            var element = new SearchOrSplitString();
            element.Initialize(elementCreateInfo);
            return element;
        }

        private SearchOrSplitString()
        {
            var offsetOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "offset of match");
            var matchStringOut = new NodeTerminal(Direction.Output, SolvaNia.String, "match + rest of string");
            var beforeStringOut = new NodeTerminal(Direction.Output, SolvaNia.String, "substring before match");
            var offsetIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset");
            var searchStringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "search string/char");
            var stringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            // Each argument's position here is the index its accessor uses, so reordering the
            // arguments changes what every property returns.
            _terminals = ReadOnlyList.Create(offsetOut, matchStringOut, beforeStringOut, offsetIn, searchStringIn, stringIn);

            // Needs _terminals to be set already, because it reads all six entries.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only visitors that implement the VI interface get the typed call; all others go to
            // the base handling.
            var visitorSpecific = visitor as IVirtualInstrumentVisitor;
            if (visitorSpecific is object)
            {
                visitorSpecific.VisitSearchOrSplitString(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with no hint, nothing changes.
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
            // A 40 by 40 box that keeps the current Left and Top.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.ToArray();
            // Outputs sit on the right edge (x 40): offset of match at y 35, match + rest of
            // string at y 20, and substring before match at y 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 20);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // Inputs sit on the left edge in reverse list order: offset at y 35, search string at
            // y 20 and string at y 5. Each input is level with an output, so offset faces offset
            // of match.
            terminals[3].Hotspot = new SMPoint(0, 35);
            terminals[4].Hotspot = new SMPoint(0, 20);
            terminals[5].Hotspot = new SMPoint(0, 5);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Gets the current time as a timestamp
    /// </summary>
    public class GetCurrentTime : Primitive
    {
        // Element name
        private const string ElementName = "GetCurrentTime";

        // Terminals
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructor

        /// <summary>
        /// private constructor to force create method use.
        /// </summary>
        private GetCurrentTime()        
        {
            // This is the only terminal, an output with no inputs, so it is always at index 0.
            NodeTerminal currentTimeTerminal = new NodeTerminal(Direction.Output, SolvaNia.Timestamp, "current time");

            // Terminals
            _terminals = ReadOnlyList.ToReadOnlyList(currentTimeTerminal);

            // Geometry must follow terminal creation because it reads _terminals[0].
            SetIconViewGeometry();
        }
        #endregion

        /// <summary>
        /// Current Time terminal
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        #region NodeModel Implementation
        /// <summary>
        /// GetCurrentTime terminals
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // The single terminal is the only child component.
            get { return _terminals; }
        }

        /// <summary>
        /// Returns the element name registered with the XML serializer.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Create Method
        /// <summary>
        /// Factory method used by fx parser to create elements.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetCurrentTime Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction builds the terminal and icon geometry before Initialize applies the
            // creation info.
            var node = new GetCurrentTime();
            node.Initialize(elementCreateInfo);
            return node;
        }
        #endregion
       
        #region Visitor Support
        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this node type get a specific callback; any other visitor falls
            // back to the base handling.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
                virtualInstrumentVisitor.VisitGetCurrentTime(this);
            else
                base.AcceptVisitor(visitor);
        }
        #endregion

        /// <summary>
        /// Called to update various aspects.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint; only one branch runs per call.
            if (hints.HasTemplateHint())
            {
                if(Template == ViewElementTemplate.Icon)
                {
                    // Reset the icon view in case we switched back to it.
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change rearranges just the output side of the list view.
                ArrangeListViewOutputs();
            }
        }

        #region Geometry
        /// <summary>
        /// Set the default geometry based on icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 35 wide and 30 high and keeps its current position.
            Bounds = new SMRect(
                Left,
                Top,
                35,
                30);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at x 35, 5 units below the top.
            nodeTerminals[0].Hotspot = new SMPoint(35, 5);
        }
        #endregion
    }
}

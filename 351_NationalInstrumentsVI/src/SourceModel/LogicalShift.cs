using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a logical shift node in a LabVIEW block diagram.
    /// </summary>
    public class LogicalShift : Primitive
    {
        // XML Serialization
        private const string ElementName = "LogicalShift";
        /// <summary>
        /// Order is fixed as output, x, y; the terminal properties, the icon hotspots and the
        /// component list all index into this list by position.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructors

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize on every new
        /// element.
        /// </summary>
        private LogicalShift()
        {
            // All three terminals default to Int16.
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int16,
                "x << y");
            NodeTerminal xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16, "x");
            NodeTerminal yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16,
                "y");
            
            // Reordering this list changes which terminal OutputTerminal, XTerminal and YTerminal
            // return and which hotspot each one gets.
            _terminals = ReadOnlyList.Create(outputTerminal, xTerminal, yTerminal);

            // Lays out the icon now so a new node has bounds and hotspots before any view hint
            // arrives.
            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the x terminal.
        /// </summary>
        public NodeTerminal XTerminal => _terminals[1];

        /// <summary>
        /// Gets the y terminal.
        /// </summary>
        public NodeTerminal YTerminal => _terminals[2];

        /// <summary>
        /// Gets the component children of this VI element.
        /// </summary>
        /// <remarks>LogicalShift doesn't define sub-components, so we fake it here.</remarks>
        public override IEnumerable<Element> Components => _terminals;

        #endregion

        #region Serialization Methods

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        /// <returns>The name of the XML element.</returns>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.instruments.example/LabVIEW.VI");

        /// <summary>
        /// Factory method required for all elements to be automatically parsed from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>A newly created LogicalShift.</returns>
        [XmlParserFactoryMethod("LogicalShift", "http://www.instruments.example/LabVIEW.VI")]
        public static LogicalShift Create(IElementCreateInfo elementCreateInfo)
        {
            LogicalShift element = new LogicalShift();
            // Initialize runs after the constructor, so the icon geometry set there is already in
            // place when creation info is applied.
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion Serialization Methods

        #region Source Model Element Methods
        /// <summary>
        /// Implement the visitor pattern (as outlined in the Gang of Four's Design Patterns)
        /// by passing ourselves to the Visitor object passed in by the client.
        /// </summary>
        /// <param name="visitor">Visitor for this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only virtual instrument visitors get VisitLogicalShift; other visitors fall through
            // to the base behavior.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentElementVisitor)
            {
                virtualInstrumentElementVisitor.VisitLogicalShift(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Method use to ensure a valid view exists for this element.
        /// </summary>
        /// <param name="hints">A flag containing hints about the view being loaded.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout, while a bounds hint alone only
            // repositions the outputs in list view.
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

        /// <summary>
        /// SetIconViewGeometry is used to graphically lay out this node as an icon.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current position and resets the size to a fixed 30 by 30 icon.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output sits on the right edge at x 30 and y 10; y is drawn above x on the left edge
            // (5 against 15), and these points differ from LogarithmBaseX.
            terminals[0].Hotspot = new SMPoint(30, 10);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        # endregion Source Model Element Methods
    }
}

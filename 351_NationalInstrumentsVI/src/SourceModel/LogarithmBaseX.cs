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
    /// Represents the Logarithm base x function element component of a virtual instrument.
    /// </summary>
    public class LogarithmBaseX : Primitive
    {
        // XML Serialization
        private const string ElementName = "LogarithmBaseX";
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
        private LogarithmBaseX()
        {
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double,
                "logx(y)");
            NodeTerminal xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            NodeTerminal yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double,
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
        /// <remarks>LogarithmBaseX doesn't define sub-components, so we fake it here.</remarks>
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
        /// <returns>A newly created LogarithmBaseX.</returns>
        [XmlParserFactoryMethod("LogarithmBaseX", "http://www.instruments.example/LabVIEW.VI")]
        public static LogarithmBaseX Create(IElementCreateInfo elementCreateInfo)
        {
            LogarithmBaseX element = new LogarithmBaseX();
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
            // Only virtual instrument visitors get the type-specific callback; any other visitor
            // falls through to the base behavior.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentElementVisitor)
            {
                virtualInstrumentElementVisitor.VisitLogarithmBaseX(this);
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
            // All entries are already NodeTerminal, so this is a plain array copy of the three
            // terminals in output, x, y order.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output sits on the right edge at x 30 and y 5; y is drawn above x on the left edge
            // (5 against 20).
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        # endregion Source Model Element Methods
    }
}

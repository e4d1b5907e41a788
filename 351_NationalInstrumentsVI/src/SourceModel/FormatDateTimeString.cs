using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Format Date/Time String primitive
    /// </summary>
    public class FormatDateTimeString : Primitive
    {
        private FormatDateTimeString()
        {
            // Only the output terminal is created first so that it lands at index 0, matching
            // StringOutTerminal.
            NodeTerminal stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "date/time string");
            NodeTerminal utcFormatTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "UTC format");
            NodeTerminal timestampInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Timestamp, "time stamp");
            NodeTerminal formatStringTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "time format string (%c)");

            // The order here fixes each terminal's index: the accessor properties, the hotspot
            // assignments and GetDefaultValueForTerminal all address terminals by position, so
            // reordering this list silently rewires all of them.
            _terminals = ReadOnlyList.Create(stringOutTerminal, utcFormatTerminal, timestampInTerminal, formatStringTerminal);
            // Called from the constructor so a freshly created node already has icon bounds and
            // hotspots before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The date/time string output terminal.
        /// </summary>
        public NodeTerminal StringOutTerminal { get { return _terminals[0]; } }

        /// <summary>
        /// The boolean use UTC(GMT) time terminal.
        /// </summary>
        public NodeTerminal UseUtcTerminal { get { return _terminals[1]; } }

        /// <summary>
        /// The time stamp input terminal
        /// </summary>
        public NodeTerminal TimestampInTerminal { get { return _terminals[2]; } }

        /// <summary>
        /// The time format string input terminal
        /// </summary>
        public NodeTerminal FormatStringTerminal { get { return _terminals[3]; } }

        /// <summary>
        /// Accept the <see cref="IElementVisitor"/> visitor.  If the visitor
        /// implements <see cref="IVirtualInstrumentVisitor"/> then
        /// <see cref="IVirtualInstrumentVisitor.VisitFormatDateTimeString"/> will be invoked.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
                viVisitor.VisitFormatDateTimeString(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Ensures that the element is in the specified view.
        /// </summary>
        /// <param name="hints">The EnsureViewHints indicating what needs to happen.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change relays out the whole node for the new view; a bounds-only change
            // just repositions the outputs in the list view.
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
            // The icon is a fixed 30 by 30 box anchored at the current Left and Top; only the size
            // is reset, never the position.
            this.Bounds = new SMRect(Left, Top, 30, 30);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at the top; the three inputs share the left edge
            // at y = 25, 15 and 5, giving 10 units between them inside the 30-unit height.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Element information used when serializing the element.
        /// </summary>
        private const string ElementName = "FormatDateTimeString";

        /// <summary>
        /// The list of terminals of this primitive.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// The <see cref="XName"/> this element is serialized as in XML.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace must match the XmlParserFactoryMethod attribute on Create, or
            // saved elements cannot be parsed back into this class.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the default value of a terminal.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>The default value for terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 3 is the format string terminal, so an unwired format string defaults to "%c",
            // matching its label; every other terminal falls back to the base default.
            if (terminal.Index == 3)
                return "%c";

            return base.GetDefaultValueForTerminal(terminal);
        }
        /// <summary>
        /// This method is used during parsing of the xml, when the parser encounters an element,
        /// this method will be called to create the VI element instance.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>Parsed FormatDateTimeString element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static FormatDateTimeString Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new FormatDateTimeString();
            // Initialize must run after construction so the parsed create information is applied
            // to an element whose terminals already exist.
            element.Initialize(elementCreateInfo);
            return element;
        }
    }
}

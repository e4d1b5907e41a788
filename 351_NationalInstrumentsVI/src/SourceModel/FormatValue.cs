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
    /// Represents a Format Value primitive
    /// </summary>
    public class FormatValue : Primitive
    {
        private FormatValue()
        {
            NodeTerminal stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "output string");
            NodeTerminal valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "value");
            NodeTerminal formatStringTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "format string");
            NodeTerminal initialStringTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            // List order defines the terminal indices used by the accessor properties and by
            // SetIconViewGeometry; changing it rewires both.
            _terminals = ReadOnlyList.Create(stringOutTerminal, valueInTerminal,
                formatStringTerminal, initialStringTerminal);
            SetIconViewGeometry();
        }

        /// <summary>
        /// The output string terminal.
        /// </summary>
        public NodeTerminal StringOutTerminal { get { return _terminals[0]; } }

        /// <summary>
        /// The value input terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal { get { return _terminals[1]; } }

        /// <summary>
        /// The format string input terminal.
        /// </summary>
        public NodeTerminal FormatStringTerminal { get { return _terminals[2]; } }

        /// <summary>
        /// The initial string input terminal.
        /// </summary>
        public NodeTerminal InitialStringTerminal { get { return _terminals[3]; } }

        /// <summary>
        /// Accept the <see cref="IElementVisitor"/> visitor.  If the visitor
        /// implements <see cref="IVirtualInstrumentVisitor"/> then
        /// <see cref="IVirtualInstrumentVisitor.VisitFormatValue"/> will be invoked.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
                viVisitor.VisitFormatValue(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Ensures that the element is in the specified view.
        /// </summary>
        /// <param name="hints">The EnsureViewHints indicating what needs to happen.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout for the new view; a bounds-only change
            // rearranges only the list-view outputs.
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
            // The icon is a fixed 40 by 40 box kept at the current Left and Top.
            this.Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits mid-height on the right edge at y = 20; the inputs are spaced 15
            // apart on the left edge, value at 35, format string at 20 and initial string at 5.
            terminals[0].Hotspot = new SMPoint(40, 20);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 20);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Element information used when serializing the element.
        /// </summary>
        private const string ElementName = "FormatValue";

        /// <summary>
        /// The list of terminals of this primitive.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// The <see cref="XName"/> this element is serialized as in XML.
        /// </summary>
        public override XName XmlElementName
        {
            // Must stay identical to the name and namespace in the XmlParserFactoryMethod
            // attribute below so saved files round-trip.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// This method is used during parsing of the xml, when the parser encounters an element,
        /// this method will be called to create the VI element instance.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>Parsed FormatValue element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static FormatValue Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new FormatValue();
            // Initialize runs after the constructor has built the terminals, so parsed state is
            // applied to a complete element.
            element.Initialize(elementCreateInfo);
            return element;
        }
    }
}

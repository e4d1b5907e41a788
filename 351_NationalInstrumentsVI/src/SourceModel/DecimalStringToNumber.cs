using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using Hints = NationalInstruments.SourceModel.EnsureViewHints;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Decimal String To Number primitive converts the decimal digits in a string to an integer value.
    /// </summary>
    public class DecimalStringToNumber : Primitive
    {
        private const string ElementName = "DecimalStringToNumber";

        /// <summary>
        /// Order: number, offset past number, default, offset, string. The accessors and hotspot
        /// indices depend on it.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private DecimalStringToNumber()
        {
            var valueOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "number");
            var offsetPastNumberOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "offset past number");
            // The "(0 I32)" in the name labels the default used when nothing is wired. The name is
            // also the terminal's displayed label.
            var defaultValue = new NodeTerminal(Direction.Input, SolvaNia.Int32, "default (0 I32)");
            var offsetIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset");
            var stringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            _terminals = ReadOnlyList.Create(valueOut, offsetPastNumberOut, defaultValue, offsetIn, stringIn);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the node's output terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[0];
        /// <summary>
        /// Gets the node's output terminal.
        /// </summary>
        public NodeTerminal OffsetOutTerminal => _terminals[1];
        /// <summary>
        /// Gets the node's input terminal.
        /// </summary>
        public NodeTerminal DefaultValueTerminal => _terminals[2];
        /// <summary>
        /// Gets the node's input terminal.
        /// </summary>
        public NodeTerminal OffsetInTerminal => _terminals[3];
        /// <summary>
        /// Gets the node's input terminal.
        /// </summary>
        public NodeTerminal StringInTerminal => _terminals[4];

        /// <summary>
        /// Gets the elements owned by this element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The name to serialize the Element in the VIResource.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(DecimalStringToNumber.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Persistence object.</param>
        /// <returns>Instance of the element.</returns>
        [XmlParserFactoryMethod(DecimalStringToNumber.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DecimalStringToNumber Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new DecimalStringToNumber();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Dispatches to the proper input visitor function per element type.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitDecimalStringToNumber(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Determines how the view element is updated after invoking this method.
        /// </summary>
        /// <param name="hints">Specifies what part of the view can be updated.</param>
        public override void EnsureView(Hints hints)
        {
            // Template hints fully re-lay out the node. A bounds hint only moves list-view
            // outputs.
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
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Method to set the view geometry for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // 40x40 icon. Outputs on the right: offset past number at y 5, number at y 25. Inputs
            // on the left: string at 5, offset at 15, default at 25.
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            var terminals = this._terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 15);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }
    }
}

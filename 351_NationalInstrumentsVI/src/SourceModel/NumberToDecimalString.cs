/*
 * Models a number-to-decimal-string primitive as a source-model node with a string output and two
 * inputs, an Int32 number and an Int16 width, built through an XML parser factory method. The
 * terminal properties and icon hotspots read terminals by the index fixed in the constructor.
 * VI-aware visitors go to their dedicated visit method, and view hints choose between a fixed 40
 * by 40 icon layout and the base list-view arrangement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// NumberToDecimalString
    /// </summary>
    public class NumberToDecimalString : Primitive
    {
        private const string ElementName = "NumberToDecimalString";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private NumberToDecimalString()
        {
            NodeTerminal stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "decimal integer string");
            // The width terminal is declared as a scalar character count.
            NodeTerminal widthTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16, "width (-)");
            NodeTerminal valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "number");
            // This order defines StringOutTerminal (0), WidthTerminal (1) and ValueInTerminal (2).
            // Reordering these arguments would silently remap all three properties and the icon
            // hotspots.
            _terminals = ReadOnlyList.Create(stringOutTerminal, widthTerminal, valueInTerminal);

            // Sets icon bounds and hotspots at construction, so the node has an icon layout before
            // Initialize runs in Create.
            SetIconViewGeometry();
        }

        #region NumberToDecimalString Properties

        /// <summary>
        /// The terminal for the created decimal integer string.
        /// </summary>
        public NodeTerminal StringOutTerminal => _terminals[0];

        /// <summary>
        /// The terminal for the number of characters.
        /// </summary>
        public NodeTerminal WidthTerminal => _terminals[1];

        /// <summary>
        /// The terminal for the number to convert to a string.
        /// </summary>
        public NodeTerminal ValueInTerminal => _terminals[2];

        /// <see cref="Element.Components"/>
        public override IEnumerable<Element> Components => _terminals;

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        /// <summary>Creates a new instance from the given element creation information.</summary>
        public static NumberToDecimalString Create(IElementCreateInfo elementCreateInfo)
        {
            NumberToDecimalString element = new NumberToDecimalString();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Visitor implementation

        /// <see cref="Element.AcceptVisitor"/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitNumberToDecimalString(this);
                // Stops here so the visitor is not also dispatched through the base class.
                return;
            }
            base.AcceptVisitor(visitor);
        }
        #endregion

        /// <see cref="Element.EnsureView"/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                // Only a bounds hint rearranges the list-view outputs. With neither hint, the view
                // is left unchanged.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets only the size, to 40 by 40.
            Bounds = new SMRect(Left, Top, 40, 40);

            NodeTerminal[] icon = _terminals.OfType<NodeTerminal>().ToArray();

            // The output sits on the right edge (x=40) near the top. The number input mirrors it
            // on the left edge at the same y=5, and width sits lower at mid-height, y=20 of 40.
            icon[0].Hotspot = new SMPoint(40, 5);   // String Out
            icon[1].Hotspot = new SMPoint(0, 20);   // Width (-)
            icon[2].Hotspot = new SMPoint(0, 5);    // Number
        }
    }
}

using System;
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
    /// Represents the Floating Point String To Number primitive in a <see cref="NationalInstruments.VI.SourceModel.VirtualInstrument"/>.
    /// </summary>
    public class FloatingPointStringToNumber : Primitive
    {
        private const string ElementName = "FloatingPointStringToNumber";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The terminal order fixed here is the index order used by the properties below, by
        /// GetDefaultValueForTerminal (index 2) and by SetIconViewGeometry; reordering them changes
        /// all three.
        /// </summary>
        private FloatingPointStringToNumber()
        {
            var number = new NodeTerminal(Direction.Output, SolvaNia.Double, "number");
            var offsetPastNumber = new NodeTerminal(Direction.Output, SolvaNia.Int32, "offset past number");
            var useSystemDecimalPoint = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "use system decimal point (T)");
            var defaultValue = new NodeTerminal(Direction.Input, SolvaNia.Double, "default (0 DBL)");
            var offset = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset");
            var stringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "string");
            _terminals = ReadOnlyList.Create(number, offsetPastNumber, useSystemDecimalPoint, defaultValue, offset, stringIn);
            // Called here so a new node already has its 40x40 icon layout before any view hint
            // arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the value out <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the offset out <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal OffsetOutTerminal => _terminals[1];

        /// <summary>
        /// Gets the use system decimal point <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal UseSystemDecimalPointTerminal => _terminals[2];

        /// <summary>
        /// Gets the default value <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal DefaultValueTerminal => _terminals[3];

        /// <summary>
        /// Gets the offset in <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal OffsetInTerminal => _terminals[4];
        
        /// <summary>
        /// Gets the string in <see cref="Terminal"/> of the <see cref="FloatingPointStringToNumber"/>.
        /// </summary>
        public NodeTerminal StringInTerminal => _terminals[5];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 2 is the use system decimal point input, which defaults to true when unwired,
            // matching its "(T)" label; other terminals take the base default.
            if (terminal.Index == 2)
                return true;

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Creates a <see cref="FloatingPointStringToNumber"/> instance from the provided parse information.
        /// </summary>
        /// <param name="elementCreateInfo">Parse information about the <see cref="FloatingPointStringToNumber"/>.</param>
        /// <returns>A <see cref="FloatingPointStringToNumber"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FloatingPointStringToNumber Create(IElementCreateInfo elementCreateInfo)
        {
            var newFloatingPointStringToNumber = new FloatingPointStringToNumber();
            newFloatingPointStringToNumber.Initialize(elementCreateInfo);
            return newFloatingPointStringToNumber;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this instrument model get the specific callback and return early;
            // all others fall back to the generic element visit.
            if (visitor is IVirtualInstrumentVisitor viAdapter)
            {
                viAdapter.VisitFloatingPointStringToNumber(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout; a bounds-only hint only realigns outputs
            // of the list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }
                ArrangeListView();
                return;
            }

            if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        /// <summary>
        /// Hotspots are offsets within the 40x40 bounds: x = 40 is the right edge (outputs), x = 0
        /// the left edge (inputs), y = 0 the top edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(40, 5);
            // The use system decimal point input sits on the top edge at x = 10 rather than on the
            // left side.
            terminals[2].Hotspot = new SMPoint(10, 0);
            terminals[3].Hotspot = new SMPoint(0, 25);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(0, 5);
        }
    }
}

/*
 * Defines a primitive with one UInt16 input and one UInt16 output, held in a fixed two-slot
 * collection. The constructor lays the terminals out as a 30 by 20 icon, and Create then runs Init
 * with the parse info. EnsureView re-applies the icon layout or arranges the node as a list,
 * depending on the hints.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Represents the SwapBytes primitive.
    /// </summary>
    public class SwapBytes : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "SwapBytes";
        /// <summary>
        /// Item0 is the output and Item1 is the input, and SetIconViewGeometry relies on that
        /// order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="SwapBytes"/> class.
        /// </summary>
        protected SwapBytes()
        {
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt16, "byte swapped");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.UInt16, "data");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.SwapBytes;

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static SwapBytes Create(IElementCreateInfo elementCreateInfo)
        {
            SwapBytes swapBytes = new SwapBytes();
            swapBytes.Init(elementCreateInfo);
            return swapBytes;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint, and with no hint the layout is
            // left as it is.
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
            // Only the size changes to 30 by 20, and the current Left and Top are kept.
            this.Bounds = new Core.SMRect(Left, Top, 30, 20);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // Both hotspots sit at mid-height, y 10: the output on the right edge at x 30 and the
            // input on the left edge at x 0.
            terminal[0].Hotspot = new Core.SMPoint(30, 10);
            terminal[1].Hotspot = new Core.SMPoint(0, 10);
        }
    }
}

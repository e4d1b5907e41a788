/*
 * Defines a primitive with one UInt32 input and one UInt32 output, held in a fixed two-slot
 * collection. The constructor places both terminals on a 30 by 20 icon, and Create then runs Init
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
    /// Represents the SwapWords primitive.
    /// </summary>
    public class SwapWords : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "SwapWords";
        /// <summary>
        /// Item0 is the output and Item1 is the input, and SetIconViewGeometry indexes them in that
        /// order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="SwapWords"/> class.
        /// </summary>
        protected SwapWords()
        {
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt32, "word swapped");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.UInt32, "data");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.SwapWords;

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static SwapWords Create(IElementCreateInfo elementCreateInfo)
        {
            SwapWords swapWords = new SwapWords();
            swapWords.Init(elementCreateInfo);
            return swapWords;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint, and with no hint the layout is
            // left untouched.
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

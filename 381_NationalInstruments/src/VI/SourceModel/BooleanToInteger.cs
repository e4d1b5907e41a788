/*
 * Defines a diagram primitive with one Boolean input and one Int16 output. Both terminals sit in a
 * fixed two-slot collection, and Components exposes that collection. The constructor builds the
 * terminals and lays them out as a small icon, and Create then hands the parse info to Init.
 * EnsureView later redoes the layout as an icon or as a list, depending on the hints and the
 * current Template.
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
    /// Represents the BooleanToInteger primitive.
    /// </summary>
    public class BooleanToInteger : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "BooleanToInteger";
        /// <summary>
        /// Slot order is the contract: Item0 is the output and Item1 is the input, and
        /// SetIconViewGeometry reads them back by that position.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="BooleanToInteger"/> class.
        /// </summary>
        protected BooleanToInteger()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is declared as a scalar Int16.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int16, "0, 1");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "Boolean");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.BooleanToInteger;

        /// <summary>
        /// The name and namespace given here match the pair that XmlElementName builds.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static BooleanToInteger Create(IElementCreateInfo elementCreateInfo)
        {
            BooleanToInteger booleanToInteger = new BooleanToInteger();
            booleanToInteger.Init(elementCreateInfo);
            return booleanToInteger;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint when both are set, and with neither hint the
            // method changes nothing.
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
            // Keeps the current Left and Top and only resets the size to 30 wide and 10 high.
            this.Bounds = new Core.SMRect(Left, Top, 30, 10);
            // OfType keeps slot order, so index 0 is the Int16 output and index 1 is the Boolean
            // input.
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at x 30, halfway down at y 5, and the input at (3,
            // 5) sits just inside the left edge.
            terminal[0].Hotspot = new Core.SMPoint(30, 5);
            terminal[1].Hotspot = new Core.SMPoint(3, 5);
        }
    }
}

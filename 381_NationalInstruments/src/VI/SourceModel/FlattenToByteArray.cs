/*
 * Defines a primitive with two outputs (error out and data bytes) and four inputs (error in, byte
 * order, the prepend-size flag and an untyped "anything" input). The terminals live in a fixed
 * six-slot collection whose positions are relied on in two places. GetDefaultValueForTerminal uses
 * a position to give the prepend flag a default of true. SetIconViewGeometry uses positions to
 * place each hotspot on a 40 by 40 icon. Create builds the node and then runs Init, and EnsureView
 * picks the icon or list layout from the hints.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Represents the FlattenToByteArray primitive.
    /// </summary>
    public class FlattenToByteArray : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "FlattenToByteArray";
        /// <summary>
        /// Outputs fill Item0 and Item1 and inputs fill Item2 to Item5, so reordering the
        /// constructor shifts both the default-value index and every hotspot.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="FlattenToByteArray"/> class.
        /// </summary>
        protected FlattenToByteArray()
        {
            _terminals = new SixItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.String, "data bytes");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            _terminals.Item3 = new NodeTerminal(Direction.Input, DfirTypes.ByteOrderEnum, "byte order");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "prepend array or string size");
            // Declared with PFTypes.Void, unlike the other inputs, which have concrete types.
            _terminals.Item5 = new NodeTerminal(Direction.Input, PFTypes.Void, "anything");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.FlattenToByteArray;

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // 4 is the zero-based slot of the Boolean prepend-size input (Item4), provided
            // terminal.Index counts slots in constructor order.
            const int prependArrayOrStringSizeTerminalIndex = 4;
            var index = terminal.Index;
            // Only this terminal defaults to true, and every other index falls through to the base
            // default.
            if (index == prependArrayOrStringSizeTerminalIndex)
                return true;
            return base.GetDefaultValueForTerminal(terminal);
        }

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static FlattenToByteArray Create(IElementCreateInfo elementCreateInfo)
        {
            FlattenToByteArray flattenToByteArray = new FlattenToByteArray();
            flattenToByteArray.Init(elementCreateInfo);
            return flattenToByteArray;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint, and with no hint nothing is
            // rearranged.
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
            this.Bounds = new Core.SMRect(Left, Top, 40, 40);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40, with error out at y 35 and data bytes at y 5.
            terminal[0].Hotspot = new Core.SMPoint(40, 35);
            terminal[1].Hotspot = new Core.SMPoint(40, 5);
            // Inputs sit on the left edge at x 0, 10 apart from bottom to top: error in at 35,
            // byte order at 25, prepend flag at 15 and anything at 5.
            terminal[2].Hotspot = new Core.SMPoint(0, 35);
            terminal[3].Hotspot = new Core.SMPoint(0, 25);
            terminal[4].Hotspot = new Core.SMPoint(0, 15);
            terminal[5].Hotspot = new Core.SMPoint(0, 5);
        }
    }
}

/*
 * Defines a primitive with three outputs (error out, value and remainder of the data bytes) and
 * five inputs (type, error in, byte order, the size flag and data bytes). Unlike the fixed-slot
 * primitives, it holds its terminals in an OwnerComponentCollection tied to this node, so the
 * order of the Add calls sets each position. GetDefaultValueForTerminal uses a position to give
 * the size flag a default of true. SetIconViewGeometry uses positions to place hotspots on a 40 by
 * 50 icon. Create builds the node and then runs Init, and EnsureView picks the icon or list layout
 * from the hints.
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
    using NationalInstruments.VI.DataTypes;

    /// <summary>
    /// Represents the UnflattenFromByteArray primitive.
    /// </summary>
    public class UnflattenFromByteArray : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "UnflattenFromByteArray";
        /// <summary>
        /// Receives this node as its owner, and its Add order is the positional contract used by
        /// both the default-value index and the hotspot array.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new <see cref="UnflattenFromByteArray"/> class.
        /// </summary>
        protected UnflattenFromByteArray()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            // The value output is declared as Void, and the type input below is an EmptyCluster.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Void, "value"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "remainder of the data bytes"));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.EmptyCluster, "type"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, DfirTypes.ByteOrderEnum, "byte order"));
            // Seventh Add call, so zero-based position 6, which is the index
            // GetDefaultValueForTerminal checks.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "data includes array or string size"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "data bytes"));
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.UnflattenFromByteArray;

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // 6 is this terminal's zero-based position, provided terminal.Index counts in Add
            // order, so inserting or moving any earlier Add would shift this default onto another
            // terminal.
            const int dataIncludesArrayOrStringSizeTerminalIndex = 6;
            var index = terminal.Index;
            // Only the size flag defaults to true, and every other index falls through to the base
            // default.
            if (index == dataIncludesArrayOrStringSizeTerminalIndex)
                return true;
            return base.GetDefaultValueForTerminal(terminal);
        }

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static UnflattenFromByteArray Create(IElementCreateInfo elementCreateInfo)
        {
            UnflattenFromByteArray unflattenFromByteArray = new UnflattenFromByteArray();
            unflattenFromByteArray.Init(elementCreateInfo);
            return unflattenFromByteArray;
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
            // Keeps the current Left and Top and sets the size to 40 wide by 50 high, the tallest
            // icon here, to fit five inputs.
            this.Bounds = new Core.SMRect(Left, Top, 40, 50);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40, with error out at y 35, value at y 15 and
            // remainder at y 5.
            terminal[0].Hotspot = new Core.SMPoint(40, 35);
            terminal[1].Hotspot = new Core.SMPoint(40, 15);
            terminal[2].Hotspot = new Core.SMPoint(40, 5);
            // The type input takes the top left (0, 5), while the other inputs run up the left
            // edge from error in at y 45 through byte order at 35 and the size flag at 25 to data
            // bytes at 15.
            terminal[3].Hotspot = new Core.SMPoint(0, 5);
            terminal[4].Hotspot = new Core.SMPoint(0, 45);
            terminal[5].Hotspot = new Core.SMPoint(0, 35);
            terminal[6].Hotspot = new Core.SMPoint(0, 25);
            terminal[7].Hotspot = new Core.SMPoint(0, 15);
        }
    }
}

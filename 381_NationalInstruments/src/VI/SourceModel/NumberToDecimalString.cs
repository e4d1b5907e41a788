/*
 * Defines a primitive that takes an Int32 number and an Int16 width and yields one string output.
 * The three terminals are held in a fixed three-slot collection, with the output first.
 * SetIconViewGeometry and the two terminal accessors at the end depend on that order. Create
 * builds the node and then runs Init, and EnsureView switches between the icon and list layouts
 * from the hints.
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
    /// Represents the NumberToDecimalString primitive.
    /// </summary>
    public class NumberToDecimalString : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "NumberToDecimalString";
        /// <summary>
        /// Item0 is the string output, Item1 is the width input and Item2 is the number input.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="NumberToDecimalString"/> class.
        /// </summary>
        protected NumberToDecimalString()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "decimal integer string");
            // Width is declared as a scalar Int16.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int16, "width (-)");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "number");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.NumberToDecimalString;

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static NumberToDecimalString Create(IElementCreateInfo elementCreateInfo)
        {
            NumberToDecimalString numberToDecimalString = new NumberToDecimalString();
            numberToDecimalString.Init(elementCreateInfo);
            return numberToDecimalString;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint, and with neither hint the
            // method does nothing.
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
            // Resizes to 40 by 40 while keeping the current Left and Top.
            this.Bounds = new Core.SMRect(Left, Top, 40, 40);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is at the top right (40, 5), the number input at the top left (0, 5), and
            // the width input lower on the left at (0, 20).
            terminal[0].Hotspot = new Core.SMPoint(40, 5);
            terminal[1].Hotspot = new Core.SMPoint(0, 20);
            terminal[2].Hotspot = new Core.SMPoint(0, 5);
        }

        /// <summary>Gets the decimal integer string terminal.</summary>
        public Terminal DecimalIntegerStringTerminal => OutputTerminals.First();

        /// <summary>Gets the number terminal.</summary>
        public Terminal NumberTerminal => InputTerminals.ElementAt(1);
    }
}

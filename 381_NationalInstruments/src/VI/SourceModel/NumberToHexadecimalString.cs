/*
 * Defines a primitive that takes an Int32 number and an Int16 width and yields one string output.
 * Its three terminals are stored in a fixed three-slot collection, with the output first and the
 * inputs after it. The constructor lays them out as a 40 by 40 icon before Create runs Init.
 * EnsureView redoes that icon layout, or arranges the node as a list, depending on the hints it
 * receives.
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
    /// Represents the NumberToHexadecimalString primitive.
    /// </summary>
    public class NumberToHexadecimalString : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "NumberToHexadecimalString";
        /// <summary>
        /// Slot order is Item0 for the output, Item1 for width and Item2 for number, and
        /// SetIconViewGeometry indexes terminals by that order.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="NumberToHexadecimalString"/> class.
        /// </summary>
        protected NumberToHexadecimalString()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "hex integer string");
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
        public override PrimitiveKind Kind => PrimitiveKind.NumberToHexadecimalString;

        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static NumberToHexadecimalString Create(IElementCreateInfo elementCreateInfo)
        {
            NumberToHexadecimalString numberToHexadecimalString = new NumberToHexadecimalString();
            numberToHexadecimalString.Init(elementCreateInfo);
            return numberToHexadecimalString;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint, and with neither hint nothing
            // changes.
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
            // Keeps the current Left and Top and sets a 40 by 40 size.
            this.Bounds = new Core.SMRect(Left, Top, 40, 40);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is at the top right (40, 5), the number input at the top left (0, 5), and
            // the width input further down the left edge at (0, 20).
            terminal[0].Hotspot = new Core.SMPoint(40, 5);
            terminal[1].Hotspot = new Core.SMPoint(0, 20);
            terminal[2].Hotspot = new Core.SMPoint(0, 5);
        }
    }
}

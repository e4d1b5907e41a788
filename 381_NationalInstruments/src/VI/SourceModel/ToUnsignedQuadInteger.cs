/*
 * Defines a primitive with a Double input and a UInt64 output, held in a fixed two-slot
 * collection. It is the only class in this set that carries the ExportOverloadInformation
 * attribute. The constructor lays the terminals out on a 30 by 10 icon, and Create then runs Init.
 * EnsureView re-applies the icon layout or arranges the node as a list, depending on the hints.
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
    /// Represents the ToUnsignedQuadInteger primitive.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedQuadInteger")]
    public class ToUnsignedQuadInteger : Primitive
    {
        /// <summary>
        /// The Xml element name.
        /// </summary>
        public const string ElementName = "ToUnsignedQuadInteger";
        /// <summary>
        /// Item0 is the UInt64 output and Item1 is the Double input, and SetIconViewGeometry reads
        /// them in that order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new <see cref="ToUnsignedQuadInteger"/> class.
        /// </summary>
        protected ToUnsignedQuadInteger()
        {
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt64, "unsigned 64bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVIElement.ElementNamespace);

        /// <inheritdoc />
        public override PrimitiveKind Kind => PrimitiveKind.ToUnsignedQuadInteger;

        /// <summary>
        /// The name and namespace here match the pair that XmlElementName builds.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, LabVIEWVIElement.ElementNamespace)]
        public static ToUnsignedQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            ToUnsignedQuadInteger toUnsignedQuadInteger = new ToUnsignedQuadInteger();
            toUnsignedQuadInteger.Init(elementCreateInfo);
            return toUnsignedQuadInteger;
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
            // Keeps the current Left and Top and sets the size to 30 by 10.
            this.Bounds = new Core.SMRect(Left, Top, 30, 10);
            var terminal = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at (30, 5), and the input sits just inside the
            // left edge at (3, 5), both halfway down.
            terminal[0].Hotspot = new Core.SMPoint(30, 5);
            terminal[1].Hotspot = new Core.SMPoint(3, 5);
        }
    }
}

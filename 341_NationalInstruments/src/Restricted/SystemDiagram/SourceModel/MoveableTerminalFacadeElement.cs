/*
 * Defines a diagram source-model element that stores a terminal's side, bounds and content
 * identifier. Create is marked as the XML parser factory for this element name and namespace, and
 * it builds an instance and runs Init with the create info. The three static PropertySymbol fields
 * expose the auto-properties to the dynamic property system. Each one pairs a getter, a casting
 * setter, a serializer and a default value.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class MoveableTerminalFacadeElement : Element
    {
        private const string ElementName = nameof(MoveableTerminalFacadeElement);

        public MoveableTerminalFacadeElement() :
            base()
        {
        }

        /// <summary>
        /// Uses the same element name and namespace as the parser attribute on Create, so changing
        /// one without the other breaks the pairing.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDocumentSourceModelConstants.Namespace.Name);

        [XmlParserFactoryMethod(ElementName, SystemDocumentSourceModelConstants.Namespace.Name)]
        public static MoveableTerminalFacadeElement Create(IElementCreateInfo elementCreateInfo)
        {
            MoveableTerminalFacadeElement newElement = new MoveableTerminalFacadeElement();
            // The parameterless constructor does nothing beyond the base, so Init runs only here,
            // before the element is returned.
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Gets the side of the diagram for which the terminal should appear.
        /// </summary>
        public TerminalSide Side
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the relative location of the moveable terminal to diagram
        /// </summary>
        public SMRect Bounds
        {
            get;
            set;
        }

        public ContentId Identifier
        {
            get;
            set;
        }

        /// <summary>
        /// The setter casts the boxed value directly, so a value that is not a TerminalSide throws
        /// InvalidCastException; the registered default is TerminalSide.None.
        /// </summary>
        public static readonly PropertySymbol SidePropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>(
           nameof(Side),
           obj => obj.Side,
           (obj, value) => { obj.Side = (TerminalSide)value; },
           PropertySerializers.CreateEnumSerializer<TerminalSide>(),
           TerminalSide.None);

        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>(
            nameof(Bounds),
            obj => obj.Bounds,
            (obj, value) => { obj.Bounds = (SMRect)value; },
            PropertySerializers.SMRectSerializer,
            default(SMRect));

        /// <summary>
        /// Registered with ContentId.EmptyId as its default, whereas Bounds uses default(SMRect).
        /// </summary>
        public static readonly PropertySymbol IdentifierPropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>(
            nameof(Identifier),
            obj => obj.Identifier,
            (obj, value) => { obj.Identifier = (ContentId)value; },
            PropertySerializers.IdentifierSerializer,
            ContentId.EmptyId);
    }
}

/*
 * Defines a diagram element that carries a terminal side, a bounding rectangle and a content
 * identifier. Each value is exposed through a static property symbol that pairs getter and setter
 * lambdas with a serializer and a default value. The XML parser builds instances through the
 * attributed Create factory.
 */
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class MoveableTerminalFacadeElement : Element
    {
        private const string ElementName = "MoveableTerminalFacadeElement";
        /// <summary>
        /// The setter lambdas cast the untyped value to the property's type, so a value of another
        /// type throws an InvalidCastException instead of being converted.
        /// </summary>
        public static readonly PropertySymbol SidePropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>("Side", (obj) => obj.Side, (obj, value) => obj.Side = (TerminalSide)value, PropertySerializers.CreateEnumSerializer<TerminalSide>(), default(TerminalSide));
        public static readonly PropertySymbol BoundsPropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>("Bounds", (obj) => obj.Bounds, (obj, value) => obj.Bounds = (SMRect)value, PropertySerializers.SMRectSerializer, new SMRect());
        public static readonly PropertySymbol IdentifierPropertySymbol = ExposeStaticProperty<MoveableTerminalFacadeElement>("Identifier", (obj) => obj.Identifier, (obj, value) => obj.Identifier = (ContentId)value, PropertySerializers.IdentifierSerializer, ContentId.EmptyId);

        public MoveableTerminalFacadeElement()
        {
        }

        /// <summary>
        /// The local name and namespace match the XmlParserFactoryMethod attribute on Create, so
        /// elements written under this name are parsed back through that factory.
        /// </summary>
        public override XName XmlElementName => XName.Get("MoveableTerminalFacadeElement", "http://www.ni.com/SystemDesigner/SystemDiagram");

        public TerminalSide Side { get; set; }

        public SMRect Bounds { get; set; }

        public ContentId Identifier { get; set; }

        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("MoveableTerminalFacadeElement", "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static MoveableTerminalFacadeElement Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MoveableTerminalFacadeElement();
            element.Initialize(elementCreateInfo);
            return element;
        }
    }
}

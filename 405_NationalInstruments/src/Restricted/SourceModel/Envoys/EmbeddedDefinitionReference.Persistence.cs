using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    // Written new: the envoy written as XML (in a merge script of envoys, and in the file whose envoy manager holds it)
    // and read back: its name, and its embedded definition and child envoys as its components.
    public partial class EmbeddedDefinitionReference
    {
        private const string ElementName = "EmbeddedDefinitionReference";

        /// <summary>Describes the envoy's name, as the XML holds it.</summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<EmbeddedDefinitionReference>(
            nameof(Name),
            obj => obj.Name.ToEncodedString(),
            (obj, value) => obj.Name = QualifiedName.Parse((string)value),
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Creates an envoy for the parser; its name and components are read after.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new envoy.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            return new EmbeddedDefinitionReference();
        }

        /// <inheritdoc />
        /// <remarks>A parsed definition is the envoy's embedded one (its model definition type is the envoy's).</remarks>
        protected override void AddParsedComponent(Element component)
        {
            if (component is Definition definition)
            {
                SetEmbeddedDefinition(definition);
                return;
            }
            base.AddParsedComponent(component);
        }
    }
}

using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The definition of the interface of a package: what a package offers to the items that use it.
    /// </summary>
    public class PackageInterfaceDefinition : Definition
    {
        /// <summary>The model definition type (and XML element name) of the definition.</summary>
        public const string ModelDefinitionTypeKeyword = "PackageInterfaceDefinition";

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeKeyword, Constants.Namespace);

        /// <summary>
        /// Creates a new package interface definition.
        /// </summary>
        /// <param name="elementCreateInfo">How it is created.</param>
        /// <returns>The definition.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeKeyword)]
        [XmlParserFactoryMethod(ModelDefinitionTypeKeyword, Constants.Namespace)]
        [Foundation.Preserve]
        public static PackageInterfaceDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new PackageInterfaceDefinition();
            definition.Init(elementCreateInfo);
            return definition;
        }
    }
}

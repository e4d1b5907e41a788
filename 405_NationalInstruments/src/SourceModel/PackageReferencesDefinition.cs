using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The definition of a project's package references (the envoy under its targets that the referenced package
    /// interfaces stand under): for each referenced package interface it keeps the names of the components the package
    /// holds (<see cref="PackageInterfaceDefinitionContents"/>), so they are known while the package isn't loaded.
    /// </summary>
    public class PackageReferencesDefinition : Definition
    {
        /// <summary>The model definition type of the definition.</summary>
        public const string ModelDefinitionTypeKeyword = "PackageReferencesDefinition";

        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeKeyword, Constants.Namespace);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the recorded contents of the referenced package interfaces.</summary>
        public IEnumerable<PackageInterfaceDefinitionContents> PackageInterfaceDefinitionContents =>
            Components.OfType<PackageInterfaceDefinitionContents>();

        /// <summary>
        /// Creates the definition.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The definition.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeKeyword)]
        [XmlParserFactoryMethod(ModelDefinitionTypeKeyword, Constants.Namespace)]
        [StaticBindingKeywords("{" + Constants.Namespace + "}ByReferenceRoot")]
        [EnableDefinitionLinking(false)]
        [Foundation.Preserve]
        public static PackageReferencesDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new PackageReferencesDefinition();
            definition.Init(elementCreateInfo);
            return definition;
        }

        /// <summary>
        /// Gets the names of the components of a referenced package interface (none when its contents aren't recorded).
        /// </summary>
        /// <param name="packageInterfaceDefinitionEnvoy">The envoy of the package interface.</param>
        /// <returns>The component names.</returns>
        public IEnumerable<string> GetPackageContents(Envoy packageInterfaceDefinitionEnvoy)
        {
            var packageName = PackageNameOf(packageInterfaceDefinitionEnvoy);
            return PackageInterfaceDefinitionContents
                .Where(contents => contents.PackageName == packageName)
                .SelectMany(contents => contents.Contents)
                .ToList();
        }

        /// <summary>Records the contents of a referenced package interface.</summary>
        /// <param name="contents">The contents.</param>
        public void AddPackageInterfaceDefinitionContents(PackageInterfaceDefinitionContents contents)
        {
            AddComponent(contents);
        }

        /// <summary>Forgets the contents of a package interface (its reference is removed).</summary>
        /// <param name="packageInterfaceDefinitionEnvoy">The envoy of the package interface.</param>
        public void RemovePackageContents(Envoy packageInterfaceDefinitionEnvoy)
        {
            var packageName = PackageNameOf(packageInterfaceDefinitionEnvoy);
            foreach (var contents in PackageInterfaceDefinitionContents.Where(contents => contents.PackageName == packageName).ToList())
            {
                RemoveComponent(contents);
            }
        }

        /// <summary>The name the contents of a package interface are recorded under: its envoy's name.</summary>
        internal static string PackageNameOf(Envoy packageInterfaceDefinitionEnvoy) => packageInterfaceDefinitionEnvoy?.Name.ToString() ?? string.Empty;
    }

    /// <summary>
    /// The recorded contents of one referenced package interface: the package's name and the names of its components.
    /// </summary>
    public class PackageInterfaceDefinitionContents : Element
    {
        /// <summary>The element's local name.</summary>
        public const string ElementName = "PackageInterfaceDefinitionContents";

        /// <summary>The property of the package's name.</summary>
        public static readonly PropertySymbol PackageNamePropertySymbol = ExposeStaticProperty<PackageInterfaceDefinitionContents>(
            nameof(PackageName), c => c.PackageName, (c, v) => c.PackageName = (string)v, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>The property of the component names.</summary>
        public static readonly PropertySymbol ContentsPropertySymbol = ExposeStaticProperty<PackageInterfaceDefinitionContents>(
            nameof(Contents), c => c.Contents.ToList(), (c, v) => c.Contents = ((IEnumerable<string>)v ?? Enumerable.Empty<string>()).ToList(),
            PropertySerializers.StringEnumerableSerializer, new string[0]);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <summary>Gets the name of the package interface (its envoy's name).</summary>
        public string PackageName { get; private set; } = string.Empty;

        /// <summary>Gets the names of the package's components.</summary>
        public IEnumerable<string> Contents { get; private set; } = new string[0];

        /// <summary>
        /// Creates the element (the parser's factory).
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        [Foundation.Preserve]
        public static PackageInterfaceDefinitionContents Create(IElementCreateInfo elementCreateInfo)
        {
            var contents = new PackageInterfaceDefinitionContents();
            contents.Init(elementCreateInfo);
            return contents;
        }

        /// <summary>
        /// Records the contents of a package interface.
        /// </summary>
        /// <param name="packageInterfaceDefinitionEnvoy">The envoy of the package interface.</param>
        /// <param name="componentNames">The names of its components.</param>
        /// <returns>The contents.</returns>
        public static PackageInterfaceDefinitionContents CreateFromPackageInterfaceDefinition(Envoy packageInterfaceDefinitionEnvoy, IEnumerable<string> componentNames)
        {
            return new PackageInterfaceDefinitionContents
            {
                PackageName = PackageReferencesDefinition.PackageNameOf(packageInterfaceDefinitionEnvoy),
                Contents = (componentNames ?? Enumerable.Empty<string>()).ToList()
            };
        }
    }
}

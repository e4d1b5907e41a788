using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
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

        /// <summary>Describes the provides property.</summary>
        public static readonly PropertySymbol ProvidesPropertySymbol = ExposeStaticProperty<PackageInterfaceDefinition>(
            nameof(Provides), d => d.Provides, (d, v) => d.Provides = (string)v, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Describes the description property.</summary>
        public static readonly PropertySymbol DescriptionPropertySymbol = ExposeStaticProperty<PackageInterfaceDefinition>(
            nameof(Description), d => d.Description, (d, v) => d.Description = (string)v, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Describes the version property.</summary>
        public static readonly PropertySymbol VersionPropertySymbol = ExposeStaticProperty<PackageInterfaceDefinition>(
            nameof(Version), d => d.Version, (d, v) => d.Version = (Version)v, PropertySerializers.VersionSerializer, null);

        private string _provides = string.Empty;
        private string _description = string.Empty;
        private Version _version;

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeKeyword;

        /// <summary>Gets or sets what the package provides (the value of its distribution's provides property).</summary>
        public string Provides
        {
            get { return _provides; }
            set { SetProperty(nameof(Provides), ref _provides, value ?? string.Empty); }
        }

        /// <summary>Gets or sets the description of the package.</summary>
        public string Description
        {
            get { return _description; }
            set { SetProperty(nameof(Description), ref _description, value ?? string.Empty); }
        }

        /// <summary>Gets or sets the version of the package.</summary>
        public Version Version
        {
            get { return _version; }
            set { SetProperty(nameof(Version), ref _version, value); }
        }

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

        /// <summary>
        /// Creates a new package interface file under an envoy, in the caller's transaction: its envoy (named
        /// <paramref name="name"/>, or <paramref name="fileName"/> when no name is given) references a new file whose
        /// definition is a package interface with the given provides value, description and version, and whose envoy
        /// manager takes the package's contents.
        /// </summary>
        /// <param name="parentEnvoy">The envoy the file's envoy is added under.</param>
        /// <param name="name">The name of the file's envoy.</param>
        /// <param name="fileName">The file name of the package interface.</param>
        /// <param name="provides">What the package provides.</param>
        /// <param name="description">The description of the package.</param>
        /// <param name="version">The version of the package.</param>
        /// <returns>The new definition (its <see cref="Definition.ReferencingEnvoy"/> is the file's envoy).</returns>
        public static PackageInterfaceDefinition CreateAndInitializePackageInterfaceDefinition(Envoy parentEnvoy, QualifiedName name, string fileName, string provides, string description, Version version)
        {
            var createInfo = name != null
                ? EnvoyCreateInfo.CreateForNew(ModelDefinitionTypeKeyword, name)
                : EnvoyCreateInfo.CreateForNew(ModelDefinitionTypeKeyword, fileName);
            var envoy = new PackageInterfaceFileType().AddNewEnvoy(parentEnvoy, createInfo).Envoy;
            var definition = (PackageInterfaceDefinition)envoy.ReferenceDefinition;
            using (definition.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                definition.Provides = provides;
                definition.Description = description;
                definition.Version = version;
            }
            return definition;
        }

        private void SetProperty<T>(string propertyName, ref T field, T value)
        {
            if (!Equals(field, value))
            {
                TransactionRecruiter.EnlistPropertyItem(this, propertyName, field, value, (v, _) => SetField(propertyName, v));
                field = value;
            }
        }

        private void SetField(string propertyName, object value)
        {
            switch (propertyName)
            {
                case nameof(Provides):
                    _provides = (string)value;
                    break;
                case nameof(Description):
                    _description = (string)value;
                    break;
                default:
                    _version = (Version)value;
                    break;
            }
        }

        /// <summary>The file of a package interface: it holds an envoy manager of the package's contents.</summary>
        private sealed class PackageInterfaceFileType : EnvoyManagerFileType
        {
        }
    }
}

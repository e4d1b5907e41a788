using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents a definition for a binary GComponent.
    /// </summary>
    public sealed class GllInterfaceDefinition : Definition
    {
        /// <summary>
        /// The GllInterfaceDefinition formal <see cref="Core.XName"/> of this element.
        /// </summary>
        private const string ElementName = "GllInterfaceDefinition";

        /// <summary>
        /// The MocIdentifier of this definition.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc";

        /// <summary>
        /// The ModelDefinitionClassType for this element.
        /// </summary>
        public const string ModelDefinitionTypeString = "BinaryComponentDefinition";

        /// <summary>
        /// The XML namespace for parsable documents.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/BinaryComponent";

        /// <summary>
        /// The XML Schema fileName
        /// </summary>
        public const string SchemaUri = "http://www.ni.com/BinaryGComponent.xsd";

        /// <summary>
        /// The default file extension of this definition document.
        /// </summary>
        public const string FileExtension = ".gll";

        /// <summary>
        /// The unique identifier of this definition.
        /// </summary>
        private const string RootDefinitionIdentifier = "901000";

        /// <summary>
        /// The default name of the binary component definition.
        /// </summary>
        public static readonly string DefaultName = NationalInstruments.ComponentEditor.Resources.LocalizedStrings.BinaryComponentDefinition_UntitledDocumentName;

        /// <summary>
        /// The default name of the binary compoennt when creating a new one.
        /// </summary>
        public static readonly string DefaultDocumentName = DefaultName + FileExtension;

        /// <summary>
        /// The binding keyword which represents a <see cref="GllInterfaceDefinition"/>.
        /// </summary>
        public static readonly string ReferenceBindingKeyword = DefaultName + FileExtension;

        /// <summary>
        /// Creates a binary component definition based on a file created somewhere else.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>An instance of a <see cref="GllInterfaceDefinition"/> that represents the element coming from the file on disk.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/GComponent.xsd")]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords(MocIdentifier)]
        public static GllInterfaceDefinition CreateBinaryComponentDefinition(IElementCreateInfo elementCreateInfo)
        {
            var definition = new GllInterfaceDefinition();
            definition.Init(elementCreateInfo);
            // The identifier is fixed to the same value for every instance, overwriting whatever
            // Init assigned.
            definition.Identifier = NationalInstruments.Core.ContentId.Parse(RootDefinitionIdentifier);
            return definition;
        }

        /// <summary>
        /// Constructs a <see cref="GllInterfaceDefinition"/>
        /// </summary>
        public GllInterfaceDefinition()
        {
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.BindingKeyword ModelDefinitionType => ModelDefinitionTypeString;
        
        /// <summary>
        /// Initializes the interface definition.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Create a CAPI (or Method) Namespace Envoy.
        /// </summary>
        /// <param name="parentEnvoy">The parent <see cref="Envoy"/> for the new Envoy.</param>
        /// <param name="name">Name of the <see cref="Envoy"/>.</param>
        /// <returns>The newly created <see cref="Envoy"/></returns>
        public Envoy AddNewNamespace(Envoy parentEnvoy, string name)
        {
            // Throws when the parent is null or belongs to another interface definition.
            EnsureEnvoyIsValidNamespaceParent(parentEnvoy);
            var namespaceEnvoy = parentEnvoy.AddNewAutoResolveUpScope(new QualifiedName(name));
            return namespaceEnvoy.Envoy;
        }

        /// <summary>
        /// Create a CAPI (or Method) Envoy.
        /// </summary>
        /// <param name="parentEnvoy">The parent <see cref="Envoy"/> for the new Envoy.</param>
        /// <param name="name">Name of the <see cref="Envoy"/>.</param>
        /// <returns>The newly created <see cref="Envoy"/></returns>
        public Envoy AddNewExportedFunction(Envoy parentEnvoy, string name)
        {
            // No owner check is done here, unlike AddNewNamespace.
            return parentEnvoy.AddNewEmbeddedDefinitionReference(ExportedFunction.ModelDefinitionTypeString,
                                                                 new QualifiedName(name));
        }
        
        /// <summary>
        /// Gets a list of methods contained within the Component.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ExportedFunction> Functions
        {
            get
            {
                return this.Components.OfType<ExportedFunction>();
            }
        }
        
        /// <summary>
        /// Gets the global namespace <see cref="Envoy"/> for the Definition.
        /// </summary>
        public Envoy GlobalNamespaceEnvoy
        {
            get
            {
                // Single() throws unless the file has exactly one EnvoyManagerFile with exactly
                // one hierarchy root.
                return this.File.Definitions.OfType<EnvoyManagerFile>().Single().Envoys.Single(d => d.IsComponentEnvoyHierarchyRoot());
            }
        }

        /// <summary>
        /// Find an existing GComponent that matches the binary component interface definition (file name)
        /// specified by the given envoy (inside some file somewhere else in the application).
        /// </summary>
        /// <param name="targetEnvoy">The envoy whose BuildTargetEnvoy we want to try to match up.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>Always null.</returns>
        public static Envoy FindExistingBinaryComponentEnvoy(ITargetScopeService targetEnvoy, string fileName)
        {
            // Always returns null, whatever the arguments.
            return null;
        }
        #region Helper methods
        private void EnsureEnvoyIsValidNamespaceParent(Envoy parentEnvoy)
        {
            if (parentEnvoy == null)
            {
                ExceptionGenerator.ThrowArgument("parent Envoy must not be null!");
            }
            // The envoy, or its owning envoy, must be the one referencing this definition.
            if (parentEnvoy.GetSelfOrOwningGllInterfaceDefinitionEnvoy() != ReferencingEnvoy)
            {
                ExceptionGenerator.ThrowArgument("container must be owned by componentDefinition.");
            }
        }
        #endregion
    }
}

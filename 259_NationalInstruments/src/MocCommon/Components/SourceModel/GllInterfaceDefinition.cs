using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Project;
using NationalInstruments.ProjectExplorer.Models;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// An instance of the most basic component variant without support for specifying any parameters
    /// of the component.
    /// </summary>
    public sealed class GllInterfaceDefinition : Definition
    {
        /// <summary>The default name of a new definition.</summary>
        public static readonly string DefaultName = ComponentEditor.Resources.LocalizedStrings.BinaryComponentDefinition_UntitledDocumentName;
        /// <summary>The default document name of a new definition.</summary>
        public static readonly string DefaultDocumentName = DefaultName + FileExtension;
        /// <summary>The reference binding keyword.</summary>
        public static readonly string ReferenceBindingKeyword = DefaultName + FileExtension;
        private const string ElementName = "GllInterfaceDefinition";
        /// <summary>
        /// Every definition made by the factory gets this same root identifier.
        /// </summary>
        private const string RootDefinitionIdentifier = "901000";

        /// <summary>The binding keyword for all component editor based dlls. The current name is BinaryComponentDefinition to maintain compatibility with LabVIEW and any debugging windows that are open in VS.</summary>
        public const string ModelDefinitionTypeString = @"BinaryComponentDefinition";

        /// <summary>MOC identifer for GllInterfaceDefinition</summary>
        public const string MocIdentifier = @"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc";

        /// <summary>The XML namespace of parsable elements.</summary>
        public const string ParsableNamespaceName = "http://www.ni.com/BinaryComponent";

        /// <summary>The schema URI.</summary>
        public const string SchemaUri = "http://www.ni.com/BinaryGComponent.xsd";

        /// <summary>The file extension.</summary>
        public const string FileExtension = ".gll";

        /// <summary>
        /// Creates an instance from the XML node.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// <see cref="IElementCreateInfo"/> containing the information needed to construct
        /// the element.</param>
        /// <returns>Instance of this class.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords(MocIdentifier)]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/GComponent.xsd")]
        public static GllInterfaceDefinition CreateBinaryComponentDefinition(IElementCreateInfo elementCreateInfo)
        {
            GllInterfaceDefinition definition = new GllInterfaceDefinition();
            definition.Init(elementCreateInfo);
            // Set after Init so it replaces any identifier read from the XML.
            definition.Identifier = ContentId.Parse(RootDefinitionIdentifier);
            return definition;
        }

        /// <summary>
        /// Constructs a new <see cref="GllInterfaceDefinition"/>.
        /// </summary>
        public GllInterfaceDefinition()
        {
        }

        /// <summary>The model definition type.</summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeString;

        /// <summary>
        /// Initializes the component interface.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Adds a new namespace.
        /// </summary>
        /// <param name="parentEnvoy">The parent.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Envoy AddNewNamespace(Envoy parentEnvoy, string name)
        {
            // The parent is checked first so a namespace is never added under an envoy of another
            // definition.
            EnsureEnvoyIsValidNamespaceParent(parentEnvoy);

            return parentEnvoy.AddNewAutoResolveUpScope(new QualifiedName(name)).Envoy;
        }

        /// <summary>
        /// Convienience method to create a new ExportedFunction embedded definition reference to the specified parent envoy.
        /// </summary>
        /// <param name="parentEnvoy">The environment in which to create a ExportedFunction.</param>
        /// <param name="name">The name of the function to create.</param>
        /// <returns>An Envoy in the specified parentEnvoy for the newly created ExportedFunction.</returns>
        public Envoy AddNewExportedFunction(Envoy parentEnvoy, string name)
        {
            // The keyword selects the ExportedFunction definition type for the new embedded
            // reference.
            return parentEnvoy.AddNewEmbeddedDefinitionReference((BindingKeyword)"ExportedFunction", new QualifiedName(name));
        }

        /// <summary>
        /// Gets all functions in the <c>GComponentDefinition</c>.
        /// </summary>
        public IEnumerable<ExportedFunction> Functions => Components.OfType<ExportedFunction>();

        /// <summary>
        /// Gets the Envoy that represents the global scope name scoping envoy.
        /// </summary>
        public Envoy GlobalNamespaceEnvoy => ((EnvoyManager)((DefinitionBoundary)File).Definitions.OfType<EnvoyManagerFile>().Single()).Envoys.Single(envoy => envoy.IsComponentEnvoyHierarchyRoot());

        /// <summary>
        /// Finds an existing instance of Cintools component whose file is included in the current project.
        /// </summary>
        /// <param name="targetEnvoy">The scope from which to resolve.</param>
        /// <param name="fileName">Name of the file that qualified name refers to.</param>
        /// <returns>Component envoy for the found instance. Null if not found.</returns>
        public static Envoy FindExistingBinaryComponentEnvoy(ITargetScopeService targetEnvoy, string fileName)
        {
            return null;
        }

        private void EnsureEnvoyIsValidNamespaceParent(Envoy parentEnvoy)
        {
            if (parentEnvoy == null)
            {
                ExceptionGenerator.ThrowArgument("parent Envoy must not be null!");
            }

            // The parent must be this definition's own envoy or one it owns. A parent belonging to
            // another definition is rejected.
            if (parentEnvoy.GetSelfOrOwningGllInterfaceDefinitionEnvoy() != ReferencingEnvoy)
            {
                ExceptionGenerator.ThrowArgument("container must be owned by componentDefinition.");
            }
        }
    }
}

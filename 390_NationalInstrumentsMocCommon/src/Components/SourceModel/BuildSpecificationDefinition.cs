using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Base class for target and host specific specifications
    /// </summary>
    public sealed class BuildSpecificationDefinition : Definition
    {
        /// <summary>
        /// The model definition type string
        /// </summary>
        public const string ModelDefinitionTypeString = "BuildSpecification";

        /// <summary>
        /// The qualified name of the build specification type.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <summary>
        /// The qualified name of the "temporary" build specification.  This was added for Edit In Xilnix
        /// which added temporary build specs.
        /// </summary>
        public static readonly QualifiedName TemporaryBuildSpecIdentifier = new QualifiedName("TemporaryBuildSpec");

        /// <summary>
        /// The name of the TemporaryBuildSpec
        /// </summary>
        public static readonly BindingKeyword TemporaryBuildSpecBindingKeyword = new BindingKeyword(TemporaryBuildSpecIdentifier.Last);

        private const string ElementName = "BuildSpecificationDefinition";

        /// <summary>
        /// The schema for the XML
        /// </summary>
        public const string SchemaUri = ComponentDefinition.SchemaUri;

        /// <summary>
        /// Name of the top level component configuration reference id property
        /// </summary>
        internal const string TopLevelComponentConfigurationReferenceIdPropertyName = "TopLevelComponentRefId";

        private ComponentConfigurationReference _topLevelComponentConfigurationReference;

        /// <summary>
        /// Property Symbol for the Top Level Component Configuration Reference Id
        /// </summary>
        public static readonly PropertySymbol TopLevelComponentConfigurationReferenceIdPropertySymbol =
            ExposeNonObservingIdReferenceProperty<BuildSpecificationDefinition>(
                TopLevelComponentConfigurationReferenceIdPropertyName,
                obj => obj.TopLevelComponentConfigurationReference,
                (obj, value) => obj.TopLevelComponentConfigurationReference = (ComponentConfigurationReference)value);

        /// <summary>
        /// Name of the has user defined name property
        /// </summary>
        internal const string HasUserDefinedNamePropertyName = "HasUserDefinedName";

        private bool _hasUserDefinedName;

        /// <summary>
        /// Property Symbol for the HasUserDefinedName
        /// </summary>
        public static readonly PropertySymbol HasUserDefinedNamePropertySymbol =
            ExposeStaticProperty<BuildSpecificationDefinition>(
                HasUserDefinedNamePropertyName,
                obj => obj.HasUserDefinedName,
                (obj, value) => obj.HasUserDefinedName = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Factory method for creating a build specification
        /// </summary>
        /// <param name="elementCreateInfo">Information about creating the element</param>
        /// <returns>The new build specification definition</returns>
        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords(ModelDefinitionTypeString)]
        public static BuildSpecificationDefinition CreateBuildSpecificationDefinition(IElementCreateInfo elementCreateInfo)
        {
            BuildSpecificationDefinition result = new BuildSpecificationDefinition();
            result.Initialize(elementCreateInfo);
            return result;
        }

        private OwnerComponentCollection _components;

        /// <summary>Gets the owned components: the symbol table.</summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, SchemaUri); }
        }

        /// <summary>
        /// Initializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // A parsed definition gets its symbol table from storage through AddParsedComponent,
            // so creating one here as well would give two tables and fail the exactly-one check in
            // CheckModel.
            if (!info.ForParse)
            {
                CompilerSymbolTable = new CompilerSymbolTable();
                AddComponent(CompilerSymbolTable);
            }
        }

        /// <summary>
        /// Adds a component which has been loaded from storage.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);

            // Only a parsed CompilerSymbolTable is kept as the table; any other parsed component
            // goes no further than the base class.
            if (component is CompilerSymbolTable cst)
            {
                CompilerSymbolTable = cst;
            }
        }

        /// <summary>
        /// Checks the definition.
        /// </summary>
        /// <param name="context">to validate build spec definition</param>
        /// <returns>True if build spec definition is in good state, false otherwise</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A build specification may be unowned, but once owned its owner must be a target
            // scoping envoy.
            context.Assert(Owner == null || Owner.IsTargetScopingEnvoy(), "BuildSpecificationDefinition has an invalid parent.");
            context.Assert(CompilerSymbolTable != null, "There must be a symbol table.");
            // The property alone cannot show a duplicate table among the components, so the count
            // is checked as well.
            context.Assert(Components.OfType<CompilerSymbolTable>().Count() == 1, "There must be exactly one symbol table.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Gets the Definition type. This is used when creating an Envoy of this Definition type.
        /// The model manager uses a key value(model type) pair to determine the model.
        /// Just like a resource reference uses a path to findthe resource .
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Gets a value indicating whether this definition uses a unique identifier.
        /// </summary>
        protected override bool UsesUniqueIdentifier
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a read-only reference to the symbol table.
        /// </summary>
        /// <value>The symbol table children collection.</value>
        public CompilerSymbolTable CompilerSymbolTable { get; private set; }

        /// <summary>
        /// Adds the new configuration reference.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public ComponentConfigurationReference AddNewComponentConfigurationReference(
            ComponentConfiguration configuration)
        {
            ComponentDefinition componentDefinition;
            // The component definition is read under the configuration's model read lock; the name
            // test that follows runs on the value read there.
            using (configuration.AcquireModelReadLock())
            {
                componentDefinition = configuration.ComponentDefinition;
            }

            ComponentConfigurationReference result;
            // A configuration of the default component is held by a direct reference to its
            // component envoy, while any other is held through a dependency source.
            if (componentDefinition.Name == DefaultComponentHelpers.DefaultComponentName)
            {
                result = ComponentConfigurationDirectReference
                    .CreateComponentConfigurationDirectReference(componentDefinition.ReferencingEnvoy, configuration);
            }
            else
            {
                result = ComponentConfigurationReferenceDependencySource
                    .CreateComponentConfigurationReferenceDependencySource(configuration);
            }

            AddComponent(result);

            return result;
        }

        /// <summary>
        /// Add a default component configuration reference to a configuration using the specified component.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy to use.</param>
        /// <param name="packageName">The name of the package that the configuration is associated with.</param>
        internal ComponentConfigurationReference AddNewComponentConfigurationReferenceForDefaultConfiguration(
            Envoy componentEnvoy, string packageName)
        {
            ComponentConfigurationReference result =
                WeakDefaultComponentConfigurationReference
                    .CreateWeakDefaultComponentConfigurationReference(componentEnvoy, packageName);

            AddComponent(result);

            return result;
        }

        /// <summary>
        /// Add a default component configruation reference to a configuration using the specified component.
        /// </summary>
        /// <param name="componentName">The component name.</param>
        /// <param name="packageName">The name of the package that the configuration is associated with.</param>
        internal ComponentConfigurationReference AddNewComponentConfigurationReferenceForDefaultConfiguration(
            QualifiedName componentName, string packageName)
        {
            Envoy componentEnvoy;
            // When the name resolves to exactly one envoy in this target's scope, the envoy
            // overload is used and the package name is not checked here.
            if (ReferencingEnvoy.GetTargetScopeService().Scope.Resolve(componentName)
                .TryGetSingleElement(out componentEnvoy))
            {
                return AddNewComponentConfigurationReferenceForDefaultConfiguration(componentEnvoy, packageName);
            }

            // Without a resolved envoy the weak reference rests on the name alone, so an empty or
            // null package name is rejected only on this path.
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));

            ComponentConfigurationReference result =
                WeakDefaultComponentConfigurationReference.CreateWeakDefaultComponentConfigurationReference(
                    componentName, packageName);

            AddComponent(result);

            return result;
        }

        /// <summary>
        /// Adds a copy of the given component configuration reference if it does not currently exist in the collection.
        /// </summary>
        /// <param name="configurationReferenceToCopy">The component configuration reference to copy.</param>
        /// <returns>The new or existing component configuration reference.</returns>
        public ComponentConfigurationReference AddCopyOfComponentConfigurationReferenceIfNecessary(
            ComponentConfigurationReference configurationReferenceToCopy)
        {
            // References are matched by component name alone, so a second reference to another
            // configuration of the same component is not added and the existing one is returned
            // instead.
            ComponentConfigurationReference copy =
                ComponentConfigurationReferences.FirstOrDefault(
                    componentConfigurationReference =>
                        componentConfigurationReference.ComponentName == configurationReferenceToCopy.ComponentName);
            if (copy == null)
            {
                // The duplicate is made for this definition before being added, so it belongs here
                // and not to the source of the copy.
                copy = configurationReferenceToCopy.CreateDuplicateReference(this);
                AddComponent(copy);
            }

            return copy;
        }

        /// <summary>
        /// Removes the component configuration reference.
        /// </summary>
        /// <param name="configurationReference">The configuration reference.</param>
        internal bool RemoveComponentConfigurationReference(ComponentConfigurationReference configurationReference)
        {
            Verifier.VerifyArgumentIsNotNull(configurationReference, nameof(configurationReference));
            return RemoveComponent(configurationReference);
        }

        /// <summary>
        /// Gets the Component Configuration References.
        /// </summary>
        public IEnumerable<ComponentConfigurationReference> ComponentConfigurationReferences =>
            Components.OfType<ComponentConfigurationReference>();

        /// <summary>
        /// Gets the references to other build specifications that this build specification's envoy holds.
        /// </summary>
        public IEnumerable<NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition> BuildSpecificationReferences =>
            ReferencingEnvoy.Envoys.Select(envoy => envoy.ReferenceDefinition).OfType<NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition>().ToList();

        /// <summary>
        /// Gets and sets the TopLevelComponentConfigurationReference.
        /// </summary>
        public ComponentConfigurationReference TopLevelComponentConfigurationReference
        {
            get { return _topLevelComponentConfigurationReference; }
            set
            {
                // Setting the same value enlists nothing, so a no-op assignment adds no undo item
                // and starts no mirroring in the batch rule.
                if (_topLevelComponentConfigurationReference != value)
                {
                    ComponentConfigurationReference oldValue = _topLevelComponentConfigurationReference;
                    _topLevelComponentConfigurationReference = value;
                    // The property name enlisted here is the one the batch rule matches to copy
                    // the top-level reference to mirrored build specifications; the callback
                    // restores the field directly on undo or redo without enlisting again.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        TopLevelComponentConfigurationReferenceIdPropertyName,
                        oldValue,
                        _topLevelComponentConfigurationReference,
                        (ccr, _) => { _topLevelComponentConfigurationReference = ccr; },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets and sets the HasUserDefinedName flag.
        /// </summary>
        public bool HasUserDefinedName
        {
            get { return _hasUserDefinedName; }
            set
            {
                // As with the top-level reference, only a real change is enlisted, and the name
                // passed on is what the batch rule uses to copy the flag to mirrors.
                if (_hasUserDefinedName != value)
                {
                    bool old = _hasUserDefinedName;
                    _hasUserDefinedName = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        HasUserDefinedNamePropertyName,
                        old,
                        _hasUserDefinedName,
                        (b, _) => { _hasUserDefinedName = b; },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Creates and adds the batch rule to the collection.
        /// </summary>
        /// <param name="rules">The collection of rules to create batch rules in.</param>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new BuildSpecificationBatchRule());
        }
        /// <summary>
        /// Gets the output directory.  If the parent is not saved, it will throw an exception.
        /// </summary>
        /// <value>
        /// The output directory.
        /// </value>
        /// <exception cref="System.InvalidOperationException">Can't build a component in an unsaved project!</exception>
        public string OutputDirectory
        {
            get
            {
                // The output folder sits beside the project file and is named after the last part
                // of this specification's name; for example, a project stored at C:\P\a.proj with
                // the name X.Spec1 gives C:\P\Spec1.
                var deploymentDir = ReferencingEnvoy.Project.StoragePath;
                // An unsaved project has no storage path, so there is nowhere to put the output.
                if (string.IsNullOrEmpty(deploymentDir))
                {
                    throw new InvalidOperationException("Can't build a component in an unsaved project!");
                }

                return LongPath.Combine(LongPath.GetDirectoryName(deploymentDir), Name.Last);
            }
        }
    }
}

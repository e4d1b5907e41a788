using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// This class represents a direct reference to a configuration on a component. It is the reference that sits under each
    /// component build spec. It holds reference to both the configuration, the component definition envoy, and the
    /// component configuration. This is not persisted and is created by the component envoy.
    /// </summary>
    internal class ComponentConfigurationDirectReference : ComponentConfigurationReference, IMergeSource
    {
        #region XML StringTable Entries

        /// <summary>
        /// Must match the XmlParserFactoryMethod element name and XmlElementName so that parsed and
        /// saved elements round-trip.
        /// </summary>
        private const string ElementName = "ComponentConfigurationReference";

        #endregion XML StringTable Entries

        #region AssociatedEnvoy Property

        private const string AssociatedEnvoyPropertyName = "AssociatedEnvoyId";

        /// <summary>
        /// Property symbol for AssociatedEnvoy
        /// </summary>
        public static readonly PropertySymbol AssociatedEnvoyPropertySymbol = ExposeNonObservingIdReferenceProperty<ComponentConfigurationDirectReference>(
            AssociatedEnvoyPropertyName,
            obj => obj.ComponentEnvoy,
            (obj, value) => obj.ComponentEnvoy = (Envoy)value);

        private Envoy _componentEnvoy;

        #endregion

        #region Configuration Name Property

        private const string ConfigurationNamePropertyName = "ConfigName";
        /// <summary>
        /// An empty name is the serializer default, so a reference with no stored name persists
        /// without the attribute.
        /// </summary>
        private static readonly string _defaultConfigurationName = string.Empty;

        /// <summary>
        /// The property symbol for storing configuration name
        /// </summary>
        public static readonly PropertySymbol ConfigurationNamePropertySymbol = ExposeStaticProperty<ComponentConfigurationDirectReference>(
            ConfigurationNamePropertyName,
            obj => obj.ConfigurationName,
            (obj, value) => obj.ConfigurationName = (string)value,
            PropertySerializers.StringSerializer,
            _defaultConfigurationName);

        #endregion

        #region Fields

        /// <summary>
        /// Resolved lazily from _configurationName when the component definition becomes available;
        /// it stays null until then.
        /// </summary>
        private ComponentConfiguration _configuration;
        private const string ConfigurationPropertyName = "Config";
        private string _configurationName;

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// This constructor is needed because the parse factory method declares it not to be private.
        /// Really it should be private if it can be, so we will hide this constructor because out
        /// intention is that no one constructs an instance of component configuration reference anywhere
        /// besides through the factory method.
        /// </summary>
        protected ComponentConfigurationDirectReference()
        {
        }

        #endregion

        #region Parse Support

        /// <summary>
        /// Create a new instance of ComponentConfigurationDirectReference to be used at parse time.
        /// </summary>
        /// <param name="elementCreateInfo">An element create info that is already initialized with everything needed to
        /// create a new ComponentConfigurationDirectReference instance</param>
        /// <returns>A new instance of ComponentConfigurationDirectReference to be used at parse time.</returns>
        [XmlParserFactoryMethod(ElementName, ComponentDefinition.XmlNamespace)]
        private static ComponentConfigurationDirectReference CreateComponentConfigurationDirectReferenceForParse(IElementCreateInfo elementCreateInfo)
        {
            var newInstance = new ComponentConfigurationDirectReference();
            // Init with the parse info must run before the parser sets properties on the instance.
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        #endregion

        #region Make New 

        /// <summary>
        /// Create a new instance of ComponentConfigurationDirectReference to be used when creating a build spec.
        /// </summary>
        /// <param name="componentEnvoy">The associated component envoy for the reference. This must be a component
        /// envoy; a diagnostic will be thrown otherwise.</param>
        /// <param name="configuration">The configuration restriction</param>
        /// <returns>A new instance of ComponentConfigurationDirectReference to be used when creating a build spec.</returns>
        public static ComponentConfigurationDirectReference CreateComponentConfigurationDirectReference(
                                                                Envoy componentEnvoy,
                                                                ComponentConfiguration configuration)
        {
            var newInstance = new ComponentConfigurationDirectReference();
            // Init must run before the property setters, because they enlist into transactions on
            // this element.
            newInstance.Init(ElementCreateInfo.ForNew);
            newInstance.ComponentEnvoy = componentEnvoy;
            newInstance.Configuration = configuration;
            return newInstance;
        }

        /// <summary>
        /// Creates a duplicate reference to this one. This is used for a duplicated build specification.
        /// </summary>
        /// <param name="buildSpecificationToCloneTo">The build specification that this reference will belongs to after the clone.</param>
        /// <returns>A duplicated instance of this object.</returns>
        /// <remarks>
        /// This method is almost identical to CompositeConfigurationDirectReference. The only difference is in how the component
        /// file reference is duplicated. The intention is to keep both the configuration references consistent on how
        /// a clone is performed. 
        ///
        /// If the original ComponentEnvoy is a SparseEnvoyManager, specially crafted for the Teststand component,
        /// then linked envoys are not added to the toplevel project or the parse and edit namespaces. Instead, we
        /// find the envoy which links to the same SparseEnvoyManager as the original build spec and
        /// use that when creating the ComponentConfigurationDirectReference.
        ///
        /// If we duplicate the SparseEnvoyManager, then the duplicate SparseEnvoyManager will not share the same
        /// LinkSource as other build specs' SparseEnvoyManager. SparseEnvoyManager.FindExistingLink will return null
        /// when attempting to find a (shared) existing link for the new build specification, so a new link would be
        /// added for each build specification, eventually causing a primary collision when constructing the lookup table,
        /// invalidating the lookup table.
        /// </remarks>
        internal override ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo)
        {
            Envoy duplicatedComponentEnvoy;
            var originalComponentEnvoy = ComponentEnvoy;

            // SparseEnvoyManager envoys are never duplicated; sharing the existing one keeps a
            // single link per root envoy, as the remarks explain.
            if (originalComponentEnvoy.ModelDefinitionType == (BindingKeyword)nameof(SparseEnvoyManager))
            {
                // THIS IS ONLY FOR TESTSTAND
                duplicatedComponentEnvoy = buildSpecificationToCloneTo
                    .ReferencingEnvoy
                    .Envoys
                    .FirstOrDefault(envoy => IsLinkedComponentEnvoy(envoy, originalComponentEnvoy));
            }
            else
            {
                // The asserts require a loaded component definition envoy before its links and
                // file service are used.
                ValidateEnvoyIsComponentEnvoyAndLoaded(originalComponentEnvoy);

                // Try to find a existing component envoy in the environment by a linked envoy
                // If the component envoy is linked to another component envoy in the environment, our
                // reference should use that component envoy instead.
                duplicatedComponentEnvoy = buildSpecificationToCloneTo
                    .ReferencingEnvoy
                    .Envoys
                    .FirstOrDefault(envoy => originalComponentEnvoy.LinkedEnvoys.Contains(envoy));

                // If the component envoy was not linked, it had to already
                // exist in the environment that the build specification this ComponentBuildSpecification
                // belongs to. The build specification we are copying to does not have the ComponentEnvoy, so
                // we must duplicate it.
                if (duplicatedComponentEnvoy == null)
                {
                    // Only when no linked envoy exists in the target does a new file reference get
                    // added.
                    duplicatedComponentEnvoy = this.AddDuplicateFileReference(originalComponentEnvoy.GetReferencedFileService());
                }
            }

            var reference = new ComponentConfigurationDirectReference();
            reference.Init(ElementCreateInfo.ForNew);
            reference.ComponentEnvoy = duplicatedComponentEnvoy;
            // Copies only the name and leaves the configuration unresolved, so it resolves lazily
            // against the duplicated envoy. The stored name is used if Configuration is null here.
            reference.ConfigurationName = ConfigurationName;
            return reference;
        }

        private static void ValidateEnvoyIsComponentEnvoyAndLoaded(Envoy originalComponentEnvoy)
        {
            Log.Assert(4005565927, originalComponentEnvoy.ModelDefinitionType == (BindingKeyword)nameof(ComponentDefinition),
                "configReferenceToCopy.ComponentEnvoy {0} was not a component definition envoy when we expected it to be. ModelDefinitionType: {1}",
                originalComponentEnvoy.MakeDebugAbsoluteQualifiedName(), originalComponentEnvoy.ModelDefinitionType);
            Log.Assert(3946510036,
                originalComponentEnvoy.ReferenceDefinition != null,
                "Source component definition envoy source file is not loaded when trying to copy a config reference to it: " + originalComponentEnvoy.MakeDebugAbsoluteQualifiedName());
        }

        private static bool IsLinkedComponentEnvoy(Envoy potentialComponentEnvoy, Envoy originalComponentEnvoy)
        {
            // The casts assume both envoys are loaded SparseEnvoyManagers; a potential envoy of
            // another type is rejected before casting.
            return potentialComponentEnvoy.ModelDefinitionType == (BindingKeyword)nameof(SparseEnvoyManager)
                    && ((SparseEnvoyManager)potentialComponentEnvoy.ReferenceDefinition).AssociatedRootEnvoy
                        == ((SparseEnvoyManager)originalComponentEnvoy.ReferenceDefinition).AssociatedRootEnvoy;
        }

        #endregion

        #region Component Configuration Reference Abstract Implementation

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, ComponentDefinition.XmlNamespace);

        /// <inheritdoc/>
        public override QualifiedName ComponentName => ComponentEnvoy.Name;

        /// <inheritdoc/>
        public override Envoy ComponentEnvoy
        {
            get
            {
                return _componentEnvoy;
            }

            protected set
            {
                // Records old and new values so an undo restores the previous envoy through the
                // callback.
                var oldValue = _componentEnvoy;
                _componentEnvoy = value;

                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    AssociatedEnvoyPropertyName,
                    oldValue,
                    _componentEnvoy,
                    (val, callbackReason) => _componentEnvoy = val,
                    TransactionHints.Semantic);
            }
        }

        /// <inheritdoc/>
        public override ComponentConfiguration Configuration
        {
            get
            {
                // Caches only a successful lookup; a null definition returns null without caching,
                // so later reads retry.
                if (_configuration == null)
                {
                    var componentDefinition = ComponentEnvoy.GetAssociatedComponentDefinition();
                    if (componentDefinition != null)
                    {
                        _configuration = componentDefinition.GetComponentConfigurationByName(_configurationName);
                    }
                    else // the component definition might not be loaded yet
                    {
                        return null;
                    }
                }
                return _configuration;
            }

            set
            {
                var oldValue = _configuration;
                // A null value throws here; an equal value records no transaction entry.
                if (!value.Equals(_configuration))
                {
                    _configuration = value;
                    TransactionRecruiter.EnlistPropertyItem(
                       this,
                       ConfigurationPropertyName,
                       oldValue,
                       _configuration,
                       (val, callbackReason) => _configuration = val,
                       TransactionHints.Semantic);
                }
            }
        }

        private string ConfigurationName
        {
            // Prefers the resolved configuration's live name, so renames are picked up; it falls
            // back to the stored name before resolution.
            get { return Configuration != null ? Configuration.Name : _configurationName; }
            set { _configurationName = value; }
        }

        #endregion Component Configuration Reference Abstract Implementation

        #region Symbol Enumeration

        /// <inheritdoc/>
        public override IEnumerable<Envoy> GetAllTopLevelEnvoys()
        {
            // Empty when the configuration or its definition is not loaded yet, instead of
            // failing.
            var componentDefinition = Configuration?.ComponentDefinition;
            if (componentDefinition == null)
            {
                return Enumerable.Empty<Envoy>();
            }
            return ResolveToEnvoysUnderSameScopeAsConfigurationReference(componentDefinition, Configuration.TopLevelEnvoys);
        }

        /// <inheritdoc/>
        public override IEnumerable<Envoy> GetAllExportedEnvoys()
        {
            var componentDefinition = Configuration?.ComponentDefinition;
            if (componentDefinition == null)
            {
                return Enumerable.Empty<Envoy>();
            }
            return ResolveToEnvoysUnderSameScopeAsConfigurationReference(componentDefinition, Configuration.ExportedEnvoys);
        }

        /// <inheritdoc />
        public override IEnumerable<Envoy> GetAllAlwaysIncludedEnvoys()
        {
            var componentDefinition = Configuration?.ComponentDefinition;
            if (componentDefinition == null)
            {
                return Enumerable.Empty<Envoy>();
            }
            return ResolveToEnvoysUnderSameScopeAsConfigurationReference(componentDefinition, Configuration.AlwaysIncludedEnvoys);
        }

        #endregion

        #region IMergeSource

        /// <summary>
        /// Reads the field, not the property, so an unresolved configuration never starts a load
        /// here and yields no merge data.
        /// </summary>
        private bool GenerateMergeScriptForComponentConfiguration => _configuration != null && !_configuration.IsDefault;

        /// <inheritdoc />
        public IEnumerable<Element> ItemsToAddToSelection => Enumerable.Empty<Element>();

        /// <inheritdoc />
        public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            var mirrorScope = TargetScopeServiceHelpers.GetOwningTrueTargetScope(this);
            // References inside a mirrored target scope add nothing to the merge.
            if ((mirrorScope != null) && (!mirrorScope.MirrorName.IsEmpty))
            {
                // For now, don't do anything from the mirror scope
                return Enumerable.Empty<MergeElement>();
            }

            // Only a non-default, already resolved configuration produces merge data.
            if (!GenerateMergeScriptForComponentConfiguration)
            {
                // The build spec is probably referencing a user defined configuration; it is the
                // responsibility of the compiler-component to export the envoys of the configuration;
                // CoreSourceModel does not need to do anything here.
                return Enumerable.Empty<MergeElement>();
            }

            var project = Project.GetProject(this);
            var nullTarget = project.GetNullTarget();

            var projectStep = new DPathStep
            {
                Axis = DPathStepAxis.ChildOrSelf,
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(project.GetType()).Name
            };

            var nullTargetPredicate = new DPathPredicate
            {
                PropertyName = "Name",
                TestValue = "NullTarget"
            };

            var nullTargetStep = new DPathStep
            {
                Axis = DPathStepAxis.Child,
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(nullTarget.GetType()).Name
            };
            nullTargetStep.Predicates.Add(nullTargetPredicate);

            var componentDefinition = _configuration.Definition;
            var componentEnvoy = componentDefinition.ReferencingEnvoy;

            var temp = componentEnvoy.Name.Last;

            var componentEnvoyPredicate = new DPathPredicate
            {
                PropertyName = "Name",
                TestValue = temp
            };

            var componentEnvoyStep = new DPathStep
            {
                Axis = DPathStepAxis.Child,
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(componentEnvoy.GetType()).Name
            };
            componentEnvoyStep.Predicates.Add(componentEnvoyPredicate);

            var configDefinitionStep = new DPathStep
            {
                Axis = DPathStepAxis.Child,
                IsStrongType = true,
                TypeName = PlatformSupport.PlatformGetTypeInfo(componentDefinition.GetType()).Name
            };

            // The path goes from the project through the child named "NullTarget", then the
            // component envoy matched by its last name, to the definition's type. The merge
            // element attaches the configuration at that location.
            var dPath = new DPath(false, new List<DPathStep>
            {
                projectStep,
                nullTargetStep,
                componentEnvoyStep,
                configDefinitionStep
            });

            var mergeElements = new List<MergeElement>
            {
                new MergeElement(_configuration, dPath.ToString())
            };

            return mergeElements;
        }

        /// <inheritdoc />
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
        }

        /// <inheritdoc />
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
        }

        #endregion
    }
}

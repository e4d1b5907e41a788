using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents content that has a dependency on a .gcomp. Used for content that binds to system variables or 
    /// bindings in .gcomps.
    /// </summary>
    public class ComponentDependencyContent : Content, IComponentDependencyTargetExportChanged, IQualifiedSource
    {
        private QualifiedName _componentName;
        private const string ElementName = "ComponentDependencyContent";
        private const string ComponentNamePropertyName = "ComponentName";
        /// <summary>
        /// The persisted property name of the scope is the dependency's target property name, so it
        /// is saved under the same key the dependency uses.
        /// </summary>
        private static string BuildSpecificationScopeNamePropertyName = Dependency.TargetPropertyName;

        /// <summary>
        /// Constructor for a component dependency content.
        /// </summary>
        protected ComponentDependencyContent()
        {
            // The build specification dependency is listed first and the configuration dependency
            // second. Both are looked up by type, and the collection is read-only, so the set
            // cannot change after construction.
            Dependencies = DependencyCollection.CreateReadOnly(
                new ComponentDependency(this),
                new ComponentConfigurationDependency(this));
        }

        /// <summary>
        /// Constructor for a component dependency content.
        /// </summary>
        /// <param name="componentEnvoy"></param>
        protected ComponentDependencyContent(Envoy componentEnvoy)
            : this()
        {
            // The build specification scope is taken from the component's owning scope, so the
            // component must live under a build specification. The configuration target is
            // computed only after ComponentName is set, because the lookup matches on that name.
            var buildSpecEnvoy = componentEnvoy.GetOwningBuildSpecificationScope().Envoy;

            ComponentName = componentEnvoy.Name;
            BuildSpecificationScopeName = buildSpecEnvoy.MakeAbsoluteQualifiedName();
            UpdateComponentConfigurationDependencyFromBuildSpecification(buildSpecEnvoy);
        }

        #region DependencyContent

        /// <summary>
        /// The xml element tag.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ComponentXmlInformation.GComponentXmlNamespace);

        [XmlParserFactoryMethod(ElementName, ComponentXmlInformation.GComponentXmlNamespace)]
        private static ComponentDependencyContent CreateComponentDependencyContent(IElementCreateInfo elementCreateInfo)
        {
            // The parser path uses the parameterless constructor, so names and targets come from
            // the loaded properties rather than from an envoy.
            var item = new ComponentDependencyContent();
            item.Init(elementCreateInfo);
            return item;
        }

        /// <summary>
        /// Create a new binding to a component.
        /// </summary>
        /// <param name="componentEnvoy">Component that this is to bind to.</param>
        public static ComponentDependencyContent Create(Envoy componentEnvoy)
        {
            var dependencyContent = new ComponentDependencyContent(componentEnvoy);
            dependencyContent.Init(ElementCreateInfo.ForNew);
            return dependencyContent;
        }


        /// <summary>
        /// QualifiedName for the component.
        /// </summary>
        public QualifiedName ComponentName
        {
            get { return _componentName; }
            private set
            {
                // The change is recorded in the transaction only when the name actually differs.
                // Undo restores the old value by writing the field directly, without enlisting the
                // change again.
                if (_componentName != value)
                {
                    var oldName = _componentName;
                    _componentName = value;
                    TransactionRecruiter.EnlistPropertyItem(this,
                                                            ComponentNamePropertyName,
        oldName, _componentName,
        (n, _) => this._componentName = n,
        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// QualifiedName for the scope this Content is bound to. This is the top level scope, it only includes the Build Specification.
        /// </summary>
        internal QualifiedName BuildSpecificationScopeName
        {
            // The scope name has no separate field; it is stored as the target of the build
            // specification dependency, so setting it retargets that dependency.
            get { return BuildSpecificationDependency.Target; }
            set { BuildSpecificationDependency.Target = value; }
        }

        /// <summary>
        /// Observer that gets notified when the state of this dependency target exports changes.
        /// </summary>
        public IDependencyTargetExportChanged Observer => Owner as IDependencyTargetExportChanged;

        /// <summary>
        /// The <see cref="ComponentDependencyTargetExportService"/> that is selected by the BuildSpecificationDependency.
        /// </summary>
        public ComponentDependencyTargetExportService SelectedComponentDependencyTargetExportService =>
            BuildSpecificationDependency.SelectedDependencyTargetExport as ComponentDependencyTargetExportService;

        /// <summary>
        /// The <see cref="ComponentConfigurationReference"/> that is selected by the BuildSpecificationDependency.
        /// </summary>
        public ComponentConfigurationReference SelectedComponentConfigurationReference =>
            SelectedComponentDependencyTargetExportService?.GetComponentConfigurationReference(this);

        /// <summary>
        /// The <see cref="BuildSpecificationDefinition"/> that is selected by the BuildSpecificationDependency.
        /// </summary>
        public BuildSpecificationDefinition SelectedBuildSpecificationDefinition =>
            SelectedComponentDependencyTargetExportService?.BuildSpecification;


        /// <summary>
        /// The selected <see cref="IComponentConfigurationDependencyTargetExport"/>, if one is known. null otherwise.
        /// </summary>
        public IComponentConfigurationDependencyTargetExport SelectedComponentConfigurationDependencyTargetExport =>
            ComponentConfigurationDependency.SelectedDependencyTargetExport as IComponentConfigurationDependencyTargetExport;

        /// <summary>
        /// The selected <see cref="ComponentConfiguration"/>, if one is known. null otherwise.
        /// </summary>
        public ComponentConfiguration SelectedComponentConfiguration =>
            SelectedComponentConfigurationDependencyTargetExport?.ComponentConfiguration;

        /// <summary>
        /// The <see cref="ComponentDefinition"/> referenced by the selected <see cref="ComponentConfigurationReference"/>, if one is known. null otherwise.
        /// </summary>
        public ComponentDefinition SelectedComponentDefinition =>
            SelectedComponentConfiguration?.ComponentDefinition;

        /// <summary>
        /// Switches which component this dependency is bound to.
        /// </summary>
        /// <param name="componentEnvoy"></param>
        public void SwitchComponent(Envoy componentEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, nameof(componentEnvoy));

            // Only a rooted envoy that refers to a component definition is accepted; anything else
            // throws before any state changes.
            if (!componentEnvoy.Rooted)
            {
                throw new ArgumentException($"Component envoy being switched to must be rooted. Envoy: {componentEnvoy.MakeDebugAbsoluteQualifiedName()}");
            }

            if (!componentEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException($"Envoy being switched to must refer to a component. Envoy: {componentEnvoy.MakeDebugAbsoluteQualifiedName()}, DefinitionType: {componentEnvoy.ModelDefinitionType}");
            }

            // The scope and component name are both set before the configuration target is
            // recomputed, since the recomputation reads ComponentName to find the matching
            // reference.
            var buildSpecEnvoy = componentEnvoy.GetOwningBuildSpecificationScope().Envoy;
            BuildSpecificationScopeName = buildSpecEnvoy.MakeAbsoluteQualifiedName();
            ComponentName = componentEnvoy.Name;
            UpdateComponentConfigurationDependencyFromBuildSpecification(buildSpecEnvoy);
        }

        /// <summary>
        /// Attempts to bind to a component.
        /// </summary>
        /// <param name="envoy">Envoy that changed.</param>
        /// <param name="data">Type of update to exports.</param>
        /// <returns>Task representing the call. Used for async tests.</returns>
        public virtual Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!Rooted)
            {
                // Can not bind to a component if not rooted
                return AsyncHelpers.CompletedTask;
            }

            var transactionDescriptor = string.Format("Updating {0} from {1} due to {2}:{3}",
                ElementName,
                envoy.MakeDebugAbsoluteQualifiedName(),
                data.Reason,
                data.IsForPropertyChange ? data.ChangedProperties.Aggregate((s, property) => $"{s},{property}") : string.Empty);

            // The manager is captured before the update delegate runs so the post-transaction side
            // effect is attached to the manager in use at the time of the call.
            var transactionManager = TransactionManager;

            this.TransactUpdateFromDependency(envoy, data, transactionDescriptor, () =>
            {
                var isBuildSpecificationChange = envoy.IsBuildSpecificationEnvoy();

                // The same update runs now and again after the transaction completes when the
                // change is a property change or a rename. Names and the active configuration may
                // only be final at that point. The Rooted check is repeated because the content
                // may have been removed from the model by the time the side effect runs.
                Action second = () =>
                {
                    if (Rooted)
                    {
                        if (isBuildSpecificationChange)
                        {
                            HandleBuildSpecDependencyExportsChanged(envoy, data);
                        }
                        else
                        {
                            HandleComponentConfigurationDependencyExportsChanged(envoy, data);
                        }
                    }
                };
                second();

                if (data.IsForPropertyChange || data.IsForRename)
                {
                    transactionManager.AttachAnonymousPostTransactionSideEffect(this, second);
                }
            });

            IDependencyTargetExportChanged observer = null;
            // The selected services are read under the model read lock and attached to the change
            // data before forwarding. Observers can then read the component and configuration
            // reference from the data without re-resolving them. Only one observer is notified,
            // and only when the owner implements IDependencyTargetExportChanged.
            using (AcquireModelReadLock())
            {
                observer = Observer;
                if (observer != null)
                {
                    // Update exports dictionary with the component dependency dependency...
                    data.AttachService(this);

                    var selectedCCRef = SelectedComponentConfigurationReference;
                    if (selectedCCRef != null)
                    {
                        // We also update exports from our selected CC Ref so that
                        // dependencies can ask about the name without having to run through all the above logic.
                        data.AttachService(selectedCCRef);
                    }
                }
            }

            // With no observer, an already completed task is returned so callers can always await
            // the result.
            return observer?.OnExportsChangedAsync(envoy, data) ?? AsyncHelpers.CompletedTask;
        }

        private void HandleBuildSpecDependencyExportsChanged(Envoy buildSpecEnvoy, ExportsChangedData data)
        {
            // The order matters. An unresolve clears the configuration target even if other flags
            // are set. A resolve or an active-configuration change recomputes the target. A rename
            // is handled only when neither of those applies.
            if (data.IsForUnresolve)
            {
                // Build Specification dependency target was removed, unresolve our dependency.
                ComponentConfigurationDependency.Target = QualifiedName.Empty;
            }
            else if (data.IsForResolve || IsActiveConfigurationChangeOnCorrectBuildSpec(buildSpecEnvoy, data))
            {
                // The Build Specification target was just resolved or active configuration changed
                // fix up our ComponentConfigurationDependency
                UpdateComponentConfigurationDependencyFromBuildSpecification(buildSpecEnvoy);
            }
            else if (data.IsForRename)
            {
                // Build Specification was renamed, update the full names for the bindings that update their targets.
                BuildSpecificationScopeName = buildSpecEnvoy.MakeAbsoluteQualifiedName();
                UpdateComponentConfigurationDependencyFromBuildSpecification(buildSpecEnvoy);
            }
        }

        private bool IsActiveConfigurationChangeOnCorrectBuildSpec(
            Envoy buildSpecEnvoy,
            ExportsChangedData data)
        {
            // An active-configuration change is accepted only from the build specification this
            // content currently selects. Changes signalled by other build specifications leave the
            // configuration target alone.
            return data.IsForPropertyChange &&
                   data.HasChangedProperty(ComponentDependencyTargetExportExtensions.ActiveConfigurationPropertyName) &&
                   BuildSpecificationDependency.SelectedTargetEnvoy == buildSpecEnvoy;
        }

        private void HandleComponentConfigurationDependencyExportsChanged(Envoy envoy, ExportsChangedData data)
        {
            if (data.IsForRename)
            {
                QualifiedName oldName = data.OldName;
                // Only the leading segment of the old name is compared with ComponentName. A
                // rename whose old leading segment does not end with our component name belongs to
                // some other component and is ignored.
                oldName = oldName.BeginningSegment;
                if (oldName.EndsWith(ComponentName))
                {
                    // One of the components was renamed, we need to update our ComponentName
                    var component = envoy.GetOwningComponentDefinitionEnvoy();
                    ComponentName = component.Name;

                    // After ComponentName is updated, the current configuration target is checked
                    // against the new name. It is recomputed from the selected build specification
                    // only when it no longer matches.
                    oldName = ComponentConfigurationDependency.Target;
                    oldName = oldName.BeginningSegment;
                    if (!oldName.EndsWith(ComponentName))
                    {
                        // The CCRef that is our target doesn't match the 
                        // rename that is occurring, we recalculate our target.
                        UpdateComponentConfigurationDependencyFromBuildSpecification(
    BuildSpecificationDependency.SelectedTargetEnvoy);
                    }
                }
            }
        }

        private void UpdateComponentConfigurationDependencyFromBuildSpecification(Envoy buildSpecificationEnvoy)
        {
            // The configuration reference is chosen by matching ComponentName against the build
            // specification's references, and the first match wins. A missing service, build
            // specification or match clears the target, leaving the configuration dependency
            // unresolved.
            var componentConfigurationReference =
                buildSpecificationEnvoy.QueryService<ComponentDependencyTargetExportService>().FirstOrDefault()?
                    .GetComponentConfigurationReference(this);

            if (componentConfigurationReference == null)
            {
                ComponentConfigurationDependency.Target = QualifiedName.Empty;
                return;
            }

            // When the reference's configuration is loaded, the target is that configuration's
            // associated content. Otherwise, for a dependency-source reference, the target is
            // assembled from its own name instead.
            if (componentConfigurationReference.Configuration != null)
            {
                var assocEnvoy = componentConfigurationReference.Configuration.FindAssociatedContentReference();
                ComponentConfigurationDependency.Target = assocEnvoy.MakeAbsoluteQualifiedName();
            }
            else if (componentConfigurationReference is ComponentConfigurationReferenceDependencySource ccRefDep)
            {
                var fullName = buildSpecificationEnvoy.MakeAbsoluteQualifiedName();

                // The .gcomp's envoy is the Content-less envoy which is in the implicit environment
                fullName = ccRefDep.Target.Split().Aggregate(fullName, (current, segment) => current.Add(segment.Last));
                ComponentConfigurationDependency.Target = fullName;
            }
            else
            {
                // This branch is reached only for a reference that has no configuration and is not
                // a dependency source. No target is set, and the error is logged.
                Log.ReportErrorInternal(1792052445, $"{nameof(ComponentConfigurationReference)} is not a dependency source, but we weren't able to get it's configuration.");
            }
        }

        #endregion

        #region IQualifiedSource

        /// <summary>
        /// Collection of dependencies this source has.
        /// </summary>
        public DependencyCollection Dependencies { get; }

        internal ComponentDependency BuildSpecificationDependency => Dependencies.FirstOrDefaultOfType<ComponentDependency>(this);

        internal ComponentConfigurationDependency ComponentConfigurationDependency =>
            Dependencies.FirstOrDefaultOfType<ComponentConfigurationDependency>(this);

        #endregion

        #region PropertySymbols

        /// <summary>
        /// DynamicProperty for <see name="ComponentName" />.
        /// </summary>
        public static readonly PropertySymbol ComponentNameSymbol = ExposeStaticProperty<ComponentDependencyContent>(
            ComponentNamePropertyName,
            obj => obj.ComponentName,
            (obj, value) => obj.ComponentName = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        /// <summary>
        /// DynamicProperty for <see name="BuildSpecificationScopeName" />.
        /// </summary>
        public static readonly PropertySymbol BuildSpecificationScopeNameSymbol = ExposeStaticProperty<ComponentDependencyContent>(
            BuildSpecificationScopeNamePropertyName,
            obj => obj.BuildSpecificationScopeName,
            (obj, value) => obj.BuildSpecificationScopeName = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        #endregion
    }


    #region ComponentDependency

    internal sealed class ComponentDependency : Dependency
    {
        public ComponentDependency(IQualifiedSource source) : base(source)
        {
        }

        public ComponentDependency(IQualifiedSource source, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames) : base(source, observer, propertyNames)
        {
        }

        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            // Only the first export service found on the target is used; when there is none, the
            // result is null.
            return target.QueryService<ComponentDependencyTargetExportService>().FirstOrDefault();
        }

        public override CachedDependency CreateCachedDependency()
        {
            var dep = InvalidatingCachedDependency.CreateInvalidatingCachedDependency(
                ElementCreateInfo.ForNew);

            dep.TargetName = TargetName;
            // The cached dependency records the owning content's identifier, which assumes the
            // source element is always Content.
            dep.AddSourceIdentifier(((Content)Element).Identifier);
            return dep;
        }
    }

    #endregion

    #region ComponentDependencyTargetExportService

    /// <summary>
    /// <see cref="BuildSpecificationDefinition"/> supports <see cref="ComponentDependencyContent"/>. It notifies
    /// the <see cref="ComponentDependencyContent"/> of changes to the build specification, and supplies information
    /// to the <see cref="ComponentDependencyContent"/> about which component configurations it can bind to. It also
    /// contains the logic to decide which component the <see cref="ComponentDependencyContent"/> should bind to.
    /// </summary>
    public sealed class ComponentDependencyTargetExportService : SimpleDependencyExportService
    {
        private bool _initialized;
        readonly Stack<Dictionary<QualifiedName, HashSet<string>>> _componentNamesToNotify = new Stack<Dictionary<QualifiedName, HashSet<string>>>();

        /// <summary>
        /// BuildSpecificationDefinition this <see cref="ComponentDependencyTargetExportService"/> supports.
        /// </summary>
        public BuildSpecificationDefinition BuildSpecification => (BuildSpecificationDefinition)TargetElement;

        /// <summary>
        /// Gets the component configuration reference that the <see cref="ComponentDependencyContent"/> should bind
        /// to based on the active configuration settings.
        /// </summary>
        /// <param name="componentDependencyTargetExportChanged"></param>
        /// <returns>ComponentConfigurationReference the <see cref="ComponentDependencyContent"/> should bind to.</returns>
        public ComponentConfigurationReference GetComponentConfigurationReference(
            IComponentDependencyTargetExportChanged componentDependencyTargetExportChanged) =>
            BuildSpecification?.ComponentConfigurationReferences.FirstOrDefault(ccr =>
                ccr.ComponentName == componentDependencyTargetExportChanged.ComponentName);

        /// <summary>
        /// Owner element of the target dependency export. For BuildSpecificationDefinition, this returns the 
        /// BuildSpecificationDefinition.
        /// </summary>
        public override Element TargetElement => AssociatedEnvoy?.ReferenceElement;

        /// <summary>
        /// Initializes the service.
        /// </summary>
        protected override void InitExports()
        {
            _componentNamesToNotify.Clear();
            // Until the service has initialised its exports, transactions are ignored and nothing
            // is pushed, so SignalStateChanged has no per-component dictionary to pop.
            _initialized = true;
        }

        /// <summary>
        /// Sorts out the transaction item changes.
        /// </summary>
        /// <param name="e">Transaction event args.</param>
        /// <returns>Names of the things that need to be notified.</returns>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            var exportNames = new HashSet<string>();

            if (_initialized)
            {
                // A fresh dictionary per transaction collects, for each component name, the export
                // names that concern that component. A stack is used so a nested transaction's set
                // is taken by its own signal and not mixed into an outer one.
                _componentNamesToNotify.Push(new Dictionary<QualifiedName, HashSet<string>>());

                foreach (var item in e.Transactions)
                {
                    if (IsTransactionItemForComponentConfigurationReference(item))
                    {
                        var propertyChange = item.AsPropertyChange<ComponentConfigurationReferenceDependencySource, QualifiedName>(Dependency.TargetPropertyName);

                        // The owner change is tested first, so an item that moves a reference in
                        // or out of the build specification is reported as an add or remove rather
                        // than a target change. A hard move counts as an add.
                        var ownerChange = item.AsOwnerChange<ComponentConfigurationReferenceDependencySource, BuildSpecificationDefinition>();
                        if (ownerChange.IsValid)
                        {
                            // CC Ref was added or removed from the Build Spec
                            if (ownerChange.ChangeType == OwnerComponentChangeType.Added ||
                                ownerChange.ChangeType == OwnerComponentChangeType.HardMoved)
                            {
                                AddPropertyChange(ownerChange.Component, ComponentDependencyTargetExportExtensions.ComponentAddedPropertyName);
                                exportNames.Add(ComponentDependencyTargetExportExtensions.ComponentAddedPropertyName);
                            }
                            else if (ownerChange.ChangeType == OwnerComponentChangeType.Removed)
                            {
                                AddPropertyChange(ownerChange.Component, ComponentDependencyTargetExportExtensions.ComponentRemovedPropertyName);
                                exportNames.Add(ComponentDependencyTargetExportExtensions.ComponentRemovedPropertyName);
                            }
                        }
                        else if (propertyChange.IsValid)
                        {
                            // Active configuration changed
                            AddPropertyChange(propertyChange.TargetElement, ComponentDependencyTargetExportExtensions.ActiveConfigurationPropertyName);
                            exportNames.Add(ComponentDependencyTargetExportExtensions.ActiveConfigurationPropertyName);
                        }

                    }
                }

                // If nothing changed we pop the stack early to keep it cleaner
                if (_componentNamesToNotify.Peek().Count == 0)
                {
                    _componentNamesToNotify.Pop();
                }

            }
            return exportNames;
        }


        protected override void SignalStateChanged(IEnumerable<string> propertyNames)
        {
            // Pops the dictionary pushed by GetExportChangesFromTransaction for this same
            // transaction. A dictionary is left on the stack exactly when that method returned a
            // non-empty set of names, because every AddPropertyChange call there is paired with an
            // exportNames.Add. So each signal with names has one matching entry, and the stack
            // stays balanced.
            var componentNamesToNotify = _componentNamesToNotify.Pop();

            foreach (
                IDependencyTargetExportChanged observer in
                GetObserversToNotifyOnStateChange(propertyNames))
            {
                // We need to go through some extra code paths for this dependency service.
                // Changes in the Build Specification need to be treated uniformly when
                // markers are updated, but the logic for updating bindings is different
                // if the change is a component switch, or add/remove verus if a property changed
                // in one particular component.
                if (observer is IComponentDependencyTargetExportChanged channelDep &&
                    !channelDep.ComponentName.IsEmpty)
                {
                    var component = channelDep.ComponentName;
                    if (!componentNamesToNotify.TryGetValue(component, out var checkPropertyNames))
                    {
                        // No changes for us
                        continue;
                    }

                    // Each per-component set is expected to be a subset of the names being
                    // signalled. An extra name is logged, and the observer is still notified with
                    // its own set.
                    if (checkPropertyNames.Any(prop => !propertyNames.Contains(prop)))
                    {
                        ReportErrorForPropertyNamesMismatch(propertyNames, component, checkPropertyNames);
                    }

                    // The notification is fired and not awaited, so observers may still be running
                    // when this loop moves to the next observer.
                    observer.OnExportsChangedAsync(AssociatedEnvoy, ExportsChangedData.CreateForPropertyChange(checkPropertyNames)).IgnoreAwait();
                }
                else
                {
                    observer.OnExportsChangedAsync(AssociatedEnvoy, ExportsChangedData.CreateForPropertyChange(propertyNames)).IgnoreAwait();
                }
            }
        }

        private void AddPropertyChange(ComponentConfigurationReferenceDependencySource componentConfigurationReferece,
            string propertyName)
        {
            var checkPropertyNames = _componentNamesToNotify.Peek();

            if (!checkPropertyNames.TryGetValue(componentConfigurationReferece.ComponentName, out var componentSpecificProperties))
            {
                componentSpecificProperties = new HashSet<string>();
                checkPropertyNames.Add(
                    componentConfigurationReferece.ComponentName,
                    componentSpecificProperties);
            }

            componentSpecificProperties.Add(propertyName);
        }

        private void ReportErrorForPropertyNamesMismatch(IEnumerable<string> masterPropertyNames, QualifiedName componentName, HashSet<string> componentSpecificProperties)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"{nameof(SignalStateChanged)} has mismatch between component specific property names and master set of property names");
            sb.AppendLine($"Component: {componentName}");
            sb.AppendLine($"Component property names: {componentSpecificProperties.Aggregate((s, prop) => $"{s},{prop}")}");
            sb.AppendLine($"Master property names: {masterPropertyNames.Aggregate((s, prop) => $"{s},{prop}")}");
            Log.ReportErrorInternal(1622331574, sb.ToString());
        }

        private bool IsTransactionItemForComponentConfigurationReference(
            TransactionItem transactionItem)
        {
            return transactionItem.TargetElement is ComponentConfigurationReferenceDependencySource;
        }
    }

    /// <summary>
    /// Creates new <see cref="ComponentDependencyTargetExportService"/> for a <see cref="BuildSpecificationDefinition"/>
    /// </summary>
    [BindsToModelDefinitionType("BuildSpecification")]
    [ExportEnvoyServiceFactory(typeof(ComponentDependencyTargetExportService))]
    [BindOnLoaded]
    public class ComponentDependencyTargetExportServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new ComponentDependencyTargetExportService();
    }

    /// <summary>
    /// Names of the exports changes signaled by the <see cref="ComponentDependencyTargetExportService"/>.
    /// </summary>
    public static class ComponentDependencyTargetExportExtensions
    {
        /// <summary>
        /// Signaled when a component configuration reference is added to the build specification.
        /// </summary>
        public static readonly string ComponentAddedPropertyName = "ComponentAdded";

        /// <summary>
        /// Signaled when a component configuration reference is removed from the build specification.
        /// </summary>
        public static readonly string ComponentRemovedPropertyName = "ComponentRemoved";

        /// <summary>
        /// Signaled when the active configuration of a component changes.
        /// </summary>
        public static readonly string ActiveConfigurationPropertyName = "ActiveConfiguration";

        /// <summary>
        /// Name of the configuration name property.
        /// </summary>
        public static readonly string ConfigurationNamePropertyName = "ConfigurationName";

        /// <summary>
        /// Name of the configuration component subtype property.
        /// </summary>
        public static readonly string ConfigurationComponentSubtypePropertyName = "ConfigurationComponentSubtype";

        /// <summary>
        /// Name of the configuration top level property.
        /// </summary>
        public static readonly string ConfigurationTopLevelPropertyName = "ConfigurationTopLevel";

        /// <summary>
        /// Name of the configuration exported property.
        /// </summary>
        public static readonly string ConfigurationExportedPropertyName = "ConfigurationExported";

        /// <summary>
        /// Name of the configuration always include property.
        /// </summary>
        public static readonly string ConfigurationAlwaysIncludePropertyName = "ConfigurationAlwaysInclude";
    }

    #endregion
}

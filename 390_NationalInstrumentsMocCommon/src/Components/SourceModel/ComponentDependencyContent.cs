using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// ComponentDependencyContent holds the Name of the component the user has selected. It will be updated
    /// if the user changes the selection and that will trigger the ViewModel to update as well.
    /// This object will be wrapped inside the ComponentVariableValue as we cannot store Dependencies directly.
    /// </summary>
    public class ComponentDependencyContent : Content, IComponentDependencyTargetExportChanged, IQualifiedSource
    {
        /// <summary>
        /// Protected constructor for Component Dependency content object
        /// </summary>
        protected ComponentDependencyContent()
        {
            // create the single dependency
            Dependencies = DependencyCollection.CreateReadOnly(new ComponentDependency(this).ToEnumerable<IQualifiedDependency>());
        }

        /// <summary>
        /// Protected constructor for a Component Dependency content object that references the given component.
        /// </summary>
        /// <param name="componentEnvoy">The envoy of the referenced component.</param>
        protected ComponentDependencyContent(Envoy componentEnvoy)
            : this()
        {
            // The full absolute target is stored first; the two fields below are then taken from
            // it.
            ComponentDependency.Target = componentEnvoy.MakeAbsoluteQualifiedName();
            // Set through the fields, not the properties, because the property setters would
            // overwrite Target with only the build spec and name.
            _componentName = new QualifiedName(ComponentDependency.Target.Last);
            _buildSpecificationScopeName = ComponentDependency.Target.BeginningSegment;
        }

        /// <summary>
        /// The constructor puts exactly one ComponentDependency into a read-only collection, so
        /// this is never null after construction.
        /// </summary>
        internal ComponentDependency ComponentDependency => Dependencies.FirstOrDefaultOfType<ComponentDependency>(this);

        #region Serialization

        private const string ElementName = "ComponentDependencyContent";
        private const string ComponentNamePropertyName = "ComponentName";

        /// <summary>
        /// Factory method for deserialization of ComponentDependencyContent
        /// </summary>
        [XmlParserFactoryMethod(ElementName, GComponentSchema.NamespaceName)]
        private static ComponentDependencyContent CreateComponentDependencyContent(IElementCreateInfo elementCreateInfo)
        {
            // Both saved properties start empty, and no target is set until both have been
            // deserialized.
            var componentDependencyContent = new ComponentDependencyContent();
            componentDependencyContent.Initialize(elementCreateInfo);
            return componentDependencyContent;
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="ComponentDependencyContent"/> class with the specified parameters
        /// </summary>
        /// <param name="componentEnvoy">The envoy of the referenced component.</param>
        public static ComponentDependencyContent Create(Envoy componentEnvoy)
        {
            var content = new ComponentDependencyContent(componentEnvoy);
            // Initialize runs after the constructor has set the target.
            content.Initialize(ElementCreateInfo.ForNew);
            return content;
        }

        /// <summary>
        /// XmlElementName
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, GComponentSchema.NamespaceName);

        /// <summary>
        /// The name of the Component Definition Envoy that a reference to this is refering to.
        /// </summary>
        public QualifiedName ComponentName
        {
            get { return _componentName; }
            // Private setter, used by deserialization. Assigning it rebuilds Target only when the
            // build spec name is also known.
            private set
            {
                _componentName = value;
                SetDependencyTargetFromBuildSpecAndComponentName(BuildSpecificationScopeName, value);
            }
        }


        internal QualifiedName BuildSpecificationScopeName
        {
            get { return _buildSpecificationScopeName; }
            // Either property may be deserialized first. Target is formed once both are non-empty.
            set
            {
                _buildSpecificationScopeName = value;
                SetDependencyTargetFromBuildSpecAndComponentName(value, ComponentName);
            }
        }

        /// <summary>
        /// Observer for components
        /// </summary>
        public IDependencyTargetExportChanged Observer => Owner as IDependencyTargetExportChanged;

        /// <summary>
        /// Gets the envoy (if available) of the component this dependency references.
        /// </summary>
        public Envoy SelectedComponentEnvoy => ComponentDependency.SelectedDependencyTargetExport?.AssociatedEnvoy;

        /// <summary>
        /// Gets the service attached (transitively) that provides information about the component this dependency references.
        /// </summary>
        public ComponentDefinitionCacheService ComponentDefinitionCacheService => (ComponentDefinitionCacheService)ComponentDependency.SelectedDependencyTargetExport;

        /// <summary>
        /// Switches the Target for the dependency
        /// </summary>
        /// <param name="componentEnvoy">The new component envoy to switch to</param>
        /// <Remarks>
        /// This should only be called in the context of a dependency delete or set.
        /// It directly sets the correct new <see cref="ComponentName"/>.
        /// <para>componentEnvoy must be rooted and must refer to a component.</para>
        /// </Remarks>
        public void SwitchComponent(Envoy componentEnvoy)
        {
            // The checks run in order: null, then rooted, then component definition. Target stays
            // unchanged if any of them fails.
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, nameof(componentEnvoy));

            if (!componentEnvoy.Rooted)
            {
                throw new ArgumentException("Component envoy being switched to must be rooted. Envoy: " + componentEnvoy.MakeDebugAbsoluteQualifiedName());
            }
            if (!componentEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(FormattableString.Invariant(
                    $"Envoy being switched to must refer to a component. Envoy: {componentEnvoy.MakeDebugAbsoluteQualifiedName()}, DefinitionType: {componentEnvoy.ModelDefinitionType}"));
            }

            SetComponentDependencyTarget(componentEnvoy.MakeAbsoluteQualifiedName());
        }

        /// <summary>
        /// Both names must be non-empty; otherwise the current Target is left as it is.
        /// </summary>
        private void SetDependencyTargetFromBuildSpecAndComponentName(QualifiedName buildSpecName, QualifiedName componentName)
        {
            if (buildSpecName.IsEmpty || componentName.IsEmpty)
            {
                return; // build spec or component name is not yet known so we do not create a dependency
            }

            // The user could have moved a component to a different location. Save only the build spec and component name
            ComponentDependency.Target = QualifiedName.Join(buildSpecName, componentName);
        }

        private QualifiedName _componentName;

        private QualifiedName _buildSpecificationScopeName;

        //Property serialized/deserialized
        /// <summary>
        /// Exposes the ComponentName property for serialization and deserialization
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol ComponentNameSymbol =
            ExposeStaticProperty<ComponentDependencyContent>(ComponentNamePropertyName, obj => obj.ComponentName,
                (obj, value) => obj.ComponentName = (QualifiedName)value,
                PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        // NOTE: The build specification scope name is serialized under the property name "Target" instead of BuildSpecificationScopeName.
        private static readonly string _buildSpecificationScopeNamePropertyName = "Target";
        /// <summary>
        /// Exposes the BuildSpecificationScopeName property for serialization and deserialization.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol BuildSpecificationScopeNameSymbol =
            ExposeStaticProperty<ComponentDependencyContent>(_buildSpecificationScopeNamePropertyName, obj => obj.BuildSpecificationScopeName,
                (obj, value) => obj.BuildSpecificationScopeName = (QualifiedName)value,
                PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>
        /// Gets the dependencies for the content.
        /// </summary>
        public DependencyCollection Dependencies { get; }

        #region IComponentDependencyTargetExportChanged members
        /// <summary>
        /// Called when the export of an envoy is changed.
        /// </summary>
        public virtual Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // An unrooted content has no model to update, so the observer isn't notified either.
            if (!Rooted)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Joins the names with commas, e.g. "A,B,C". Aggregate without a seed throws on an
            // empty list, so a property change is assumed to name at least one property.
            string propertyNames = data.IsForPropertyChange
                ? data.ChangedProperties.Aggregate((s, property) => FormattableString.Invariant($"{s},{property}"))
                : String.Empty;

            // This text is only a label for the transaction.
            string transactionDescription = FormattableString.Invariant($"Updating {ElementName} from {envoy.MakeDebugAbsoluteQualifiedName()} due to {data.Reason}:{propertyNames}");

            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(this, envoy, data, transactionDescription, () =>
            {
                // Checked again because the content may have been unrooted by the time the
                // transaction runs.
                if (Rooted)
                {
                    HandleComponentDependencyExportsChanged(envoy, data, false);
                }

                // Registered under a fixed name, presumably so that repeated events in one
                // transaction leave a single side effect. It reapplies the update after other
                // watchers have run.
                TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(HandleComponentDependencyExportsChanged),
                    () => { HandleComponentDependencyExportsChanged(envoy, data, true); });
            });

            IDependencyTargetExportChanged observer = null;
            // Observer and SelectedComponentEnvoy are read under the model read lock.
            using (AcquireModelReadLock())
            {
                observer = Observer;
                if (observer != null)
                {
                    // Attaches this content, and the target envoy, to the data so the observer can
                    // reach them.
                    data.AttachService(this);

                    // Uses the resolved target if there is one, otherwise the envoy that raised
                    // the event.
                    Envoy targetExportEnvoy = SelectedComponentEnvoy ?? envoy;
                    if (targetExportEnvoy != null)
                    {
                        data.AttachService(targetExportEnvoy);
                    }
                }
            }

            // the observer is notified outside of the read lock
            return observer?.OnExportsChangedAsync(envoy, data) ?? AsyncHelpers.CompletedTask;
        }

        private void HandleComponentDependencyExportsChanged(Envoy componentEnvoy, ExportsChangedData data, bool isSideEffect)
        {
            // An unresolve keeps the last known name unless Target has drifted away from the
            // stored parts.
            if (data.IsForUnresolve)
            {
                if (isSideEffect)
                {
                    // Execution chains should not interleave. We resolved it once in this changeset,
                    // but if we are unresolved again, we, by definition, missed a beat. The order that watchers
                    // are fired in are not known to us, so we force consistency in this manner.
                    ComponentDependency.Target = componentEnvoy.MakeAbsoluteQualifiedName();
                }


                // Note: Beware the mismatch between Rename thinking and resolution name thinking. The user could have
                // renamed us, then renamed our (new) target by an execution chain that interleaved our rename.
                // Thus, we should only be unresolved if our target is what we last set it assuming such was the target.

                QualifiedName assumedTarget = QualifiedName.Join(BuildSpecificationScopeName, ComponentName);

                // Target has drifted from BuildSpec+ComponentName (for example through an
                // interleaved rename), so the stored parts are taken from Target again.
                if (ComponentDependency.Target != assumedTarget)
                {
                    SetComponentDependencyTarget(ComponentDependency.Target);
                }
            }
            //Resolve or rename
            else if (data.IsForResolve || data.IsForRename)
            {
                // If the target is renamed, update the component name
                // If the target is resolved, update component name in case new target has a different name than the old one
                SetComponentDependencyTarget(data.CurrentName);
            }
        }

        /// <summary>
        /// Writes the fields directly so Target keeps the full name and isn't cut back to build
        /// spec plus last segment. For example, "Spec.X.Comp" gives the scope "Spec.X" and the name
        /// "Comp", if BeginningSegment means all segments but the last.
        /// </summary>
        private void SetComponentDependencyTarget(QualifiedName componentName)
        {
            ComponentDependency.Target = componentName;
            _buildSpecificationScopeName = componentName.BeginningSegment;
            _componentName = new QualifiedName(componentName.Last);
        }
        #endregion
    }

    /// <summary>
    /// Resolves only to targets that offer a ComponentDefinitionCacheService. Any other envoy
    /// leaves the dependency without an export.
    /// </summary>
    internal sealed class ComponentDependency : Dependency
    {
        public ComponentDependency(IQualifiedSource source)
            : base(source)
        {
        }

        public ComponentDependency(IQualifiedSource source, IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<string> propertyNames)
            : base(source, observer, propertyNames)
        {
        }

        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            // Takes the first cache service. Null when there is none.
            return target.QueryService<ComponentDefinitionCacheService>().FirstOrDefault();
        }
    }
}

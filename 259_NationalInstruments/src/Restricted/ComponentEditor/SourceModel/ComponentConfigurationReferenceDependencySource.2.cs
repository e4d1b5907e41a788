/*
 * Holds a component configuration reference as a single qualified dependency whose only stored
 * value is a relative qualified name, Target. The configuration, its component envoy and its
 * top-level, exported and always-included envoys are all derived from that dependency's selected
 * target and export. Both creation paths, the XML parser factory and the public factory, run the
 * private constructor, which builds the dependency, and then Init. The public factory and the
 * Configuration setter check that the configuration and its associated content reference are
 * rooted before computing Target. TargetPropertySymbol exposes Target to property handler APIs
 * with a qualified-name serializer and an empty default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Technology;
using MocNamespace = NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// The debugger view shows only Target, because the other state is resolved through the
    /// dependency and may be null.
    /// </summary>
    [DebuggerDisplay("ComponentConfigurationReferenceDependencySource Target={Target,nq}")]
    internal sealed class ComponentConfigurationReferenceDependencySource : MocNamespace.ComponentConfigurationReference, IQualifiedSource
    {
        /// <summary>
        /// Read-only collection built once in the constructor; every Target read or write and every
        /// resolution goes through its single entry.
        /// </summary>
        private readonly DependencyCollection _dependencies;

        /// <summary>
        /// The same element name and namespace appear in XmlElementName and in the parser factory
        /// attribute, so saved elements are parsed back by that factory.
        /// </summary>
        private const string ElementName = "ComponentConfigurationReferenceDependencySource";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/GComponent.xsd");

        private ComponentConfigurationReferenceDependencySource()
        {
            // The collection holds exactly one dependency, created against this instance, and
            // cannot gain or lose entries, so the helpers below can always take its first element.
            _dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[] { CreateComponentConfigurationDependency() });
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/GComponent.xsd")]
        private static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySourceForParse(IElementCreateInfo elementCreateInfo)
        {
            var element = new ComponentConfigurationReferenceDependencySource();
            // The dependency already exists when Init runs, because the constructor created it.
            element.Init(elementCreateInfo);
            return element;
        }

        public static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySource(MocNamespace.ComponentConfiguration componentConfiguration)
        {
            // Rootedness of the configuration is checked before its associated content reference
            // is looked up; either failure throws ArgumentException naming the configuration
            // parameter.
            if (!componentConfiguration.Rooted)
            {
                throw new ArgumentException("Component configuration is not rooted in the project", nameof(componentConfiguration));
            }

            var associatedContentReference = componentConfiguration.FindAssociatedContentReference();
            ValidateAssociatedContentReference(componentConfiguration, associatedContentReference);

            var element = new ComponentConfigurationReferenceDependencySource();
            element.Init(ElementCreateInfo.ForNew);

            // Target is stored relative to the target scope that owns the component definition's
            // referencing envoy, not as an absolute name.
            element.Target = EnvoyExtensions.MakeRelativeQualifiedName(associatedContentReference, componentConfiguration.ComponentDefinition.ReferencingEnvoy.GetOwningTargetScope().Scope);
            return element;
        }

        private static void ValidateAssociatedContentReference(MocNamespace.ComponentConfiguration componentConfiguration, Envoy associatedContentReference)
        {
            if (associatedContentReference == null)
            {
                throw new ArgumentException("Component configuration does not have an associated content reference", nameof(componentConfiguration));
            }

            if (!associatedContentReference.Rooted)
            {
                throw new ArgumentException("Component configuration's associated content reference is not rooted in the project", nameof(componentConfiguration));
            }
        }

        /// <summary>
        /// The copy takes only Target; its dependency is a fresh one from the constructor, and the
        /// new element starts from ElementCreateInfo.ForNew.
        /// </summary>
        internal override MocNamespace.ComponentConfigurationReference CreateDuplicateReference(MocNamespace.BuildSpecificationDefinition buildSpecificationToCloneTo)
        {
            var componentConfigurationReferenceDependencySource = new ComponentConfigurationReferenceDependencySource();
            componentConfigurationReferenceDependencySource.Init(ElementCreateInfo.ForNew);
            componentConfigurationReferenceDependencySource.Target = Target;
            return componentConfigurationReferenceDependencySource;
        }

        /// <inheritdoc />
        public QualifiedName Target
        {
            // The instance keeps no Target of its own; both accessors go straight to the
            // dependency.
            get => GetOrCreateDependency().Target;
            set => GetOrCreateDependency().Target = value;
        }

        /// <inheritdoc />
        public MocNamespace.IComponentConfigurationDependencyTargetExport SelectedDependencyTargetExport => ComponentConfigurationDependency?.SelectedDependencyTargetExport as MocNamespace.IComponentConfigurationDependencyTargetExport;

        /// <inheritdoc />
        public Envoy SelectedQualifiedTarget => ComponentConfigurationDependency?.SelectedTargetEnvoy;

        /// <inheritdoc />
        public override QualifiedName ComponentName => ComponentEnvoy?.Name ?? Target.BeginningSegment;

        /// <inheritdoc />
        public override Envoy ComponentEnvoy
        {
            get
            {
                // Null when no configuration resolves; ComponentName then falls back to the first
                // segment of Target.
                return Configuration?.ComponentDefinition.ReferencingEnvoy;
            }

            // The component envoy is always derived from Configuration, so assigning it throws.
            protected set => throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override MocNamespace.ComponentConfiguration Configuration
        {
            get
            {
                // Null when no target envoy is selected; otherwise the cast throws if the
                // referenced element is not a ComponentConfiguration.
                return (MocNamespace.ComponentConfiguration)SelectedQualifiedTarget?.ReferenceElement;
            }

            set
            {
                // Runs the same checks as the public factory in the same order, but throws
                // InvalidOperationException instead of ArgumentException.
                if (!value.Rooted)
                {
                    throw new InvalidOperationException("Component configuration is not rooted in the project");
                }

                var associatedContentReference = value.FindAssociatedContentReference();
                if (associatedContentReference == null)
                {
                    throw new InvalidOperationException("Component configuration does not have an associated content reference");
                }

                if (!associatedContentReference.Rooted)
                {
                    throw new InvalidOperationException("Component configuration's associated content reference is not rooted in the project");
                }

                // Unlike the factory, this scope comes from the build specification's target scope
                // service rather than the component definition's owning target scope.
                Target = EnvoyExtensions.MakeRelativeQualifiedName(associatedContentReference, BuildSpecification.ReferencingEnvoy.GetTargetScopeService().Scope);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Envoy> GetAllTopLevelEnvoys()
        {
            // Each name in the export is mapped through ResovleToComponentOwnedEnvoy, which yields
            // zero or one envoy, so names that do not resolve uniquely are dropped from the
            // result.
            return SelectedDependencyTargetExport.TopLevelEnvoys.SelectMany(ResovleToComponentOwnedEnvoy);
        }

        /// <inheritdoc />
        public override IEnumerable<Envoy> GetAllExportedEnvoys()
        {
            // Same resolution as the top-level envoys, applied to the exported names.
            return SelectedDependencyTargetExport.ExportedEnvoys.SelectMany(ResovleToComponentOwnedEnvoy);
        }

        /// <inheritdoc />
        public override IEnumerable<Envoy> GetAllAlwaysIncludedEnvoys()
        {
            // Same resolution as the top-level envoys, applied to the always-included names.
            return SelectedDependencyTargetExport.AlwaysIncludedEnvoys.SelectMany(ResovleToComponentOwnedEnvoy);
        }

        private IEnumerable<Envoy> ResovleToComponentOwnedEnvoy(QualifiedName componentOwnedQualifiedName)
        {
            // Resolution runs in the selected export's scope; TryGetSingleElement succeeds only
            // for exactly one match. For example, two matches yield nothing and log an error.
            if (SelectedDependencyTargetExport.Scope.Resolve(componentOwnedQualifiedName).ToList().TryGetSingleElement(out var element))
            {
                yield return element;
            }
            else
            {
                // The error includes the unresolved name and the debug absolute name of the
                // selected target. Enumeration continues with the next name.
                Log.ReportErrorInternal(4163608929u, "Resolve found zero or more than one match for a configuration's component owned envoy. Envoy name: {0}, Configuration: {1}", componentOwnedQualifiedName, SelectedQualifiedTarget.MakeDebugAbsoluteQualifiedName());
            }
        }

        /// <inheritdoc />
        public DependencyCollection Dependencies => _dependencies;

        private MocNamespace.ComponentConfigurationDependency CreateComponentConfigurationDependency()
        {
            return new MocNamespace.ComponentConfigurationDependency(this);
        }

        /// <summary>
        /// Helper to retrieve <see cref="MocNamespace.ComponentConfigurationDependency"/>.
        /// </summary>
        private MocNamespace.ComponentConfigurationDependency ComponentConfigurationDependency
        {
            // The null-conditional on the field yields null rather than throwing when the
            // collection is absent; the cast assumes the first entry is the configuration
            // dependency.
            get { return (MocNamespace.ComponentConfigurationDependency)_dependencies?.First(this); }
        }

        /// <summary>
        /// Helper to retrieve <see cref="MocNamespace.ComponentConfigurationDependency"/>.
        /// </summary>
        /// <returns><see cref="MocNamespace.ComponentConfigurationDependency"/>.</returns>
        private MocNamespace.ComponentConfigurationDependency GetOrCreateDependency()
        {
            // Despite the name, nothing is created here; the dependency made in the constructor is
            // returned and cast.
            return (MocNamespace.ComponentConfigurationDependency)Dependencies.First(this);
        }
        #region Property Symbols

        /// <summary>
        /// This symbol represents the Target instance property.
        /// It can be used with <see cref="IPropertyHandler"/> APIs.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = Element.ExposeStaticProperty<ComponentConfigurationReferenceDependencySource>(
            nameof(Target),
            obj => obj.Target,
            (obj, value) => obj.Target = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        #endregion
    }
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Diagnostics;
using System.Xml.Linq;
using FeatureToggles = NationalInstruments.Restricted.FeatureToggles.ComponentEditorFeatureToggles;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
	/// Reference to a component configuration that participates in the dependency model, e.g. &lt;ComponentConfigurationReferenceDependencySource&gt;.
	/// </summary>
	/// <remarks>
	/// Because this is a placeholder that will be replaced with a <see cref="ComponentConfigurationReference"/> if using a build specification,
	/// it is not just an <see cref="Envoy"/>. Components may export envoys that point to elements with a placeholder, so these would need to be
	/// unresolvable dependencies if the dependency reference were an envoy.
	/// </remarks>
	[DebuggerDisplay("ComponentConfigurationReferenceDependencySource Target={Target,nq}")]
	internal sealed class ComponentConfigurationReferenceDependencySource : ComponentConfigurationReference, IQualifiedSource
	{
		private const string ElementName = "ComponentConfigurationReferenceDependencySource";

		private DependencyCollection _dependencies;

		private ComponentConfigurationReferenceDependencySource()
		{
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, ComponentDefinition.ElementNamespace); }
		}

		/// <summary>
		/// Create a <see cref="ComponentConfigurationReferenceDependencySource"/> for a parsed xml object.
		/// </summary>
		/// <param name="elementCreateInfo">The information for creating the element.</param>
		/// <returns>A new <see cref="ComponentConfigurationReferenceDependencySource"/> associated with the parsed configuration reference dependency source.</returns>
		[XmlParserFactoryMethod(ElementName, ComponentDefinition.ElementNamespace)]
		private static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySource(IElementCreateInfo elementCreateInfo)
		{
			var reference = new ComponentConfigurationReferenceDependencySource();
			reference.Initialize(elementCreateInfo);
			return reference;
		}

		/// <inheritdoc/>
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);
			// The collection is read-only and holds exactly one dependency, which
			// ComponentConfigurationDependency casts back out.
			_dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[] { CreateComponentConfigurationDependency() });
		}

		/// <summary>
		/// Create a <see cref="ComponentConfigurationReferenceDependencySource"/> to a rooted component configuration.
		/// </summary>
		/// <param name="componentConfiguration">The rooted component configuration to reference with the dependency.</param>
		/// <returns>A new <see cref="ComponentConfigurationReferenceDependencySource"/> targeting the given rooted component configuration.</returns>
		public static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySource(ComponentConfiguration componentConfiguration)
		{
			// Both the configuration and its content reference must be rooted, because the target
			// is stored as a name relative to the owning target scope.
			if (!componentConfiguration.Rooted)
			{
				throw new System.ArgumentException("Component configuration is not rooted in the project", nameof(componentConfiguration));
			}

			var associatedContentReference = componentConfiguration.FindAssociatedContentReference();
			ValidateAssociatedContentReference(componentConfiguration, associatedContentReference);

			var result = CreateComponentConfigurationReferenceDependencySource(new ElementCreateInfo(associatedContentReference.Host));
			// The name is made relative to the scope that owns the component definition. The
			// Configuration setter instead uses the build specification's scope.
			var relativeName = associatedContentReference.MakeRelativeQualifiedName(((IQualifiedScopeService)componentConfiguration.ComponentDefinition.ReferencingEnvoy.GetOwningTargetScope()).Scope);
			result.Target = relativeName;

			return result;
		}

		private ComponentConfigurationDependency ComponentConfigurationDependency => (ComponentConfigurationDependency)_dependencies?.First(this);
		private IComponentConfigurationDependencyTargetExport SelectedDependencyTargetExport => ComponentConfigurationDependency?.SelectedDependencyTargetExport as IComponentConfigurationDependencyTargetExport;

		private static void ValidateAssociatedContentReference(ComponentConfiguration componentConfiguration, Envoy associatedContentReference)
		{
			if (associatedContentReference == null)
			{
				throw new System.ArgumentException("Component configuration does not have an associated content reference", nameof(componentConfiguration));
			}
			if (!associatedContentReference.Rooted)
			{
				throw new System.ArgumentException("Component configuration's associated content reference is not rooted in the project", nameof(componentConfiguration));
			}
		}

		/// <inheritdoc/>
		internal override ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo)
		{
			// We use a MergeScript clone here because the dependencies wont be hooked up properly through the 
			// normal clone mechanism.
			return (ComponentConfigurationReference)MergeScript.CloneElement(this);
		}

		/// <summary>
		/// The relative target symbol.
		/// </summary>
		public static readonly PropertySymbol TargetPropertySymbol = Element.ExposeStaticProperty<ComponentConfigurationReferenceDependencySource>(
			"Target",
			obj => obj.Target,
			(obj, value) => { obj.Target = (QualifiedName)value; },
			PropertySerializers.QualifiedNameSerializer,
			QualifiedName.Empty);

		/// <summary>
		/// Gets or sets the target. It is the relative name of the target to the target scope.
		/// </summary>
		public QualifiedName Target
		{
			get
			{
				// Target is not stored on this element. It lives on the dependency, so reading it
				// before Initialize fails.
				return this.ComponentConfigurationDependency.Target;
			}
			set
			{
				this.ComponentConfigurationDependency.Target = value;
			}
		}

		/// <inheritdoc/>
		public override QualifiedName ComponentName
		{
			get {
				// When the target is unresolved, the component name comes from the target name.
				// For Target "A.B.C", BeginningSegment is taken and its last segment becomes the
				// name.
				var envoy = ComponentEnvoy;
				if (envoy == null)
				{
					var target = Target;
					target = target.BeginningSegment;
					return new QualifiedName(target.Last);
				}
				else
				{
					return envoy.Name;
				}
			}
		}

		/// <inheritdoc/>
		public override Envoy ComponentEnvoy
		{
			get
			{
				return this.Configuration?.ComponentDefinition.ReferencingEnvoy;
			}

			protected set
			{
				// The envoy is always derived from the resolved configuration, so setting it
				// always throws.
				throw new System.InvalidOperationException("ComponentEnvoy should never be set.");
			}
		}

		private Envoy SelectedQualifiedTarget => this.ComponentConfigurationDependency?.SelectedTargetEnvoy;

		/// <inheritdoc/>
		public override ComponentConfiguration Configuration
		{
			get
			{
				// Null until the dependency selects a target envoy.
				return (ComponentConfiguration)SelectedQualifiedTarget?.ReferenceElement;
			}
			set
			{
				if (!value.Rooted)
				{
					throw new System.InvalidOperationException("Component configuration is not rooted in the project");
				}

				var associatedContentReference = value.FindAssociatedContentReference();
				if (associatedContentReference == null)
				{
					throw new System.InvalidOperationException("Component configuration does not have an associated content reference");
				}
				if (!associatedContentReference.Rooted)
				{
					throw new System.InvalidOperationException("Component configuration's associated content reference is not rooted in the project");
				}

				var relativeName = associatedContentReference.MakeRelativeQualifiedName(((IQualifiedScopeService)this.BuildSpecification.ReferencingEnvoy.GetTargetScopeService()).Scope);
				this.Target = relativeName;
			}
		}
		
		/// <inheritdoc/>
		public override string ConfigurationName => Target.Last;

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetTopLevelMembers()
		{
			// Members come from the resolved export service, not the configuration. Without a
			// selected export the lists are empty.
			if (SelectedDependencyTargetExport == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			} 
			return SelectedDependencyTargetExport.TopLevelMembers;
		}

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetExportedMembers()
		{
			if (SelectedDependencyTargetExport == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			}
			return SelectedDependencyTargetExport.ExportedMembers;
		}

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetAlwaysIncludedMembers()
		{
			if (SelectedDependencyTargetExport == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			}
			return SelectedDependencyTargetExport.AlwaysIncludedMembers;
		}

		/// <summary>
		/// The collection of dependencies to this source.
		/// </summary>
		public DependencyCollection Dependencies
		{
			get
			{
				return _dependencies;
			}
		}

		private ComponentConfigurationDependency CreateComponentConfigurationDependency()
		{
			// The feature toggle chooses between the weak and the normal dependency kind when the
			// element is initialized.
			if (ComponentEditorFeatureToggles.IsWeakDependencyFromConfigurationReferenceToForEditConfigurationEnabled)
			{
				return new WeakComponentConfigurationDependency(this);
			}

			return new ComponentConfigurationDependency(this);
		}
	}
}

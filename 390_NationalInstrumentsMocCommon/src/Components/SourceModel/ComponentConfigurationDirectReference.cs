/*
 * Represents a reference to a component configuration that is held directly as a component envoy
 * plus a configuration name, and is read from and written to the ComponentConfigurationReference
 * XML element. The configuration is resolved lazily from the envoy's component definition by the
 * stored name and then cached. Member lists are read from the resolved configuration. Changes to
 * the envoy and the configuration are enlisted in transactions, each with a lambda that writes the
 * old value back. As a merge source, it yields one merge element for a non-default configuration:
 * a path from the project through its null target and the component envoy to the definition.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
	/// <summary>
	/// Direct reference to a component configuration, e.g. &lt;ComponentConfigurationReference&gt;.
	/// </summary>
	internal class ComponentConfigurationDirectReference : ComponentConfigurationReference, IMergeSource
	{
		private const string ElementName = "ComponentConfigurationReference";

		/// <summary>
		/// Constructor for parsing.
		/// </summary>
		protected ComponentConfigurationDirectReference()
		{
		}

		/// <summary>
		/// Create a <see cref="ComponentConfigurationDirectReference"/> from parsed XML.
		/// </summary>
		/// <param name="elementCreateInfo">The information for creating the element.</param>
		/// <returns>A new <see cref="ComponentConfigurationDirectReference"/>.</returns>
		[XmlParserFactoryMethod(ElementName, ComponentDefinition.ElementNamespace)]
		private static ComponentConfigurationDirectReference CreateComponentConfigurationDirectReferenceForParse(IElementCreateInfo elementCreateInfo)
		{
			// The parsing path leaves the envoy and the name unset; the AssociatedEnvoyId and
			// ConfigName property symbols fill them from the serialized values.
			var reference = new ComponentConfigurationDirectReference();
			reference.Initialize(elementCreateInfo);
			return reference;
		}

		/// <summary>
		/// Creates a <see cref="ComponentConfigurationDirectReference"/> for the rooted component configuration.
		/// </summary>
		/// <param name="componentEnvoy">The component envoy that owns the configuration.</param>
		/// <param name="configuration">The component configuration targeted by the reference.</param>
		/// <returns>A new <see cref="ComponentConfigurationDirectReference"/> targeting the given rooted component configuration.</returns>
		public static ComponentConfigurationDirectReference CreateComponentConfigurationDirectReference(Envoy componentEnvoy, ComponentConfiguration configuration)
		{
			var reference = new ComponentConfigurationDirectReference();
			// configuration must not be null, because the Configuration setter calls Equals on the
			// new value.
			reference.Initialize(ElementCreateInfo.ForNew);
			reference.ComponentEnvoy = componentEnvoy;
			reference.Configuration = configuration;
			return reference;
		}

		/// <inheritdoc/>
		internal override ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo)
		{
			// Always throws, unlike the dependency-source reference, which is cloned with a merge
			// script.
			throw new System.NotSupportedException("Direct component configuration references cannot be duplicated");
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, ComponentDefinition.ElementNamespace); }
		}

		/// <inheritdoc/>
		public override QualifiedName ComponentName
		{
			get
			{
				// Requires ComponentEnvoy to be set, because Name is read without a null check.
				return ComponentEnvoy.Name;
			}
		}

		/// <summary>
		/// Property symbol for the envoy id to the referenced envoy property.
		/// </summary>
		public static readonly PropertySymbol AssociatedEnvoyPropertySymbol = Element.ExposeNonObservingIdReferenceProperty<ComponentConfigurationDirectReference>(
			"AssociatedEnvoyId",
			obj => obj.ComponentEnvoy,
			(obj, value) => { obj.ComponentEnvoy = (Envoy)value; }
			);

		/// <inheritdoc/>
		public override Envoy ComponentEnvoy
		{
			get { return _componentEnvoy; }
			protected set
			{
				// The old value is kept so that the enlisted item can restore it; the restore
				// lambda writes the field directly and does not enlist again.
				var oldValue = _componentEnvoy;
				_componentEnvoy = value;
				TransactionRecruiter.EnlistPropertyItem(
					this,
					AssociatedEnvoyPropertyName,
					oldValue,
					_componentEnvoy,
					(val, reason) => { _componentEnvoy = val; },
					TransactionHints.Semantic);
			}
		}

		private Envoy _componentEnvoy;
		private const string AssociatedEnvoyPropertyName = "AssociatedEnvoyId";

		private static readonly string _defaultConfigurationName = string.Empty;

		/// <summary>
		/// Unique name of the configuration referenced by the component reference envoy.
		/// </summary>
		public static readonly PropertySymbol ConfigurationNamePropertySymbol = Element.ExposeStaticProperty<ComponentConfigurationDirectReference>(
			"ConfigName",
			obj => obj.ConfigurationName,
			(obj, value) => { obj._configurationName = (string)value; },
			PropertySerializers.StringSerializer,
			_defaultConfigurationName);

		private const string ConfigurationNamePropertyName = "ConfigName";

		/// <inheritdoc/>
		public override ComponentConfiguration Configuration
		{
			get
			{
				// On first read, the configuration is looked up by name in the envoy's definition
				// and cached. When the envoy has no definition, null is returned and nothing is
				// cached, so a later read tries again.
				if (_configuration == null)
				{
					var componentDefinition = ComponentEnvoy.GetAssociatedComponentDefinition();
					if (componentDefinition != null)
					{
						// If this lookup yields null, the field stays null and every later read
						// repeats the lookup.
						_configuration = componentDefinition.GetComponentConfigurationByName(_configurationName);
					}
					else
					{
						return null;
					}
				}

				return _configuration;
			}
			set
			{
				var oldValue = _configuration;
				// Setting the configuration that is already cached enlists nothing.
				if (!value.Equals(_configuration))
				{
					_configuration = value;
					TransactionRecruiter.EnlistPropertyItem(
						this,
						ConfigurationPropertyName,
						oldValue,
						_configuration,
						(val, reason) => { _configuration = val; },
						TransactionHints.Semantic);
				}
			}
		}

		private ComponentConfiguration _configuration;
		private const string ConfigurationPropertyName = "Config";

		/// <inheritdoc/>
		public override string ConfigurationName
		{
			get
			{
				// Prefers the live configuration's name, so a rename shows through; the stored
				// parsed name is used only when resolution fails.
				if (Configuration != null)
				{
					return Configuration.Name;
				}

				return _configurationName;
			}
		}

		private string _configurationName;

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetTopLevelMembers()
		{
			// Returns an empty sequence, not null, when the configuration is unresolved or has no
			// definition.
			if (Configuration?.ComponentDefinition == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			}
			return Configuration.TopLevelMembers;
		}

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetExportedMembers()
		{
			if (Configuration?.ComponentDefinition == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			}
			return Configuration.ExportedMembers;
		}

		/// <inheritdoc/>
		public override IEnumerable<EnvoyInformation> GetAlwaysIncludedMembers()
		{
			if (Configuration?.ComponentDefinition == null)
			{
				return Enumerable.Empty<EnvoyInformation>();
			}
			return Configuration.AlwaysIncludedMembers;
		}

		/// <summary>
		/// Reads the cached field rather than the lazy property, so checking it never triggers a
		/// lookup; an unresolved or default configuration yields no merge element.
		/// </summary>
		bool GenerateMergeScriptForComponentConfiguration => _configuration != null && !_configuration.IsDefault;

		public IEnumerable<Element> ItemsToAddToSelection => Enumerable.Empty<Element>();

		public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
		{
			var owningTrueTargetScope = this.GetOwningTrueTargetScope();
			// && binds tighter than ||, so this returns empty when the owning true target scope
			// has a non-empty mirror name, or when no merge script is wanted.
			if (owningTrueTargetScope != null && !owningTrueTargetScope.MirrorName.IsEmpty || !GenerateMergeScriptForComponentConfiguration)
			{
				return Enumerable.Empty<MergeElement>();
			}

			// The path is built as: the project itself, then its NullTarget child whose Name is
			// "NullTarget", then the component envoy child, then the definition child.
			var project = Project.GetProject(this);
			var nullTarget = project.GetNullTarget();
			var steps = new List<DPathStep>();
			var projectStep = new DPathStep
			{
				Axis = DPathStepAxis.Self,
				IsStrongType = true,
				TypeName = project.GetType().PlatformGetTypeInfo().Name
			};
			steps.Add(projectStep);

			var nullTargetStep = new DPathStep
			{
				Axis = DPathStepAxis.Child,
				IsStrongType = true,
				TypeName = nullTarget.GetType().PlatformGetTypeInfo().Name,
			};

			var nameNullTargetPredicate = new DPathPredicate
			{
				PropertyName = "Name",
				TestValue = "NullTarget"
			};

			nullTargetStep.Predicates.Add(nameNullTargetPredicate);
			steps.Add(nullTargetStep);

			// The envoy step is named from the definition that owns the configuration; a name
			// whose last segment is Comp gives the TestValue Comp.
			var initialDefinition = _configuration.Definition;
			var componentEnvoy = initialDefinition.ReferencingEnvoy;
			var elementName = componentEnvoy.Name.Last;

			var envoyStep = new DPathStep
			{
				Axis = DPathStepAxis.Child,
				IsStrongType = true,
				TypeName = componentEnvoy.GetType().PlatformGetTypeInfo().Name
			};
			var envoyPredicate = new DPathPredicate
			{
				PropertyName = "Name",
				TestValue = elementName
			};
			envoyStep.Predicates.Add(envoyPredicate);
			steps.Add(envoyStep);

			// This step has no predicate, so the definition is matched only by its type under the
			// envoy.
			var definitionStep = new DPathStep
			{
				Axis = DPathStepAxis.Child,
				IsStrongType = true,
				TypeName = initialDefinition.GetType().PlatformGetTypeInfo().Name
			};

			steps.Add(definitionStep);
			var dPath = new DPath(false, steps);

			// The single element pairs the cached configuration with the path in string form.
			var mergeElement = new MergeElement(_configuration, dPath.ToString());

			return new List<MergeElement> { mergeElement };
		}

		/// <summary>
		/// Both members are empty: this source adds no fused parameters and does nothing when an
		/// item is processed.
		/// </summary>
		public void AddFusedParameters(MergeScriptBuilder builder)
		{
		}

		public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
		{
		}
    }
}

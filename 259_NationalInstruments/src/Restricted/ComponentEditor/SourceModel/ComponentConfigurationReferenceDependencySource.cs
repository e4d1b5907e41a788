/*
 * Represents a reference from a build specification to a component configuration, keeping the link
 * as a qualified name inside a single dependency object instead of a direct pointer to the
 * element. Both the persistence factory and the public factory create instances and then call
 * Init, which builds a read-only collection holding that one dependency. The dependency is weak or
 * strong depending on a feature toggle. Target, Configuration, ComponentEnvoy and the envoy
 * enumerations all work through that dependency: they write the name into it and read back the
 * resolved target envoy and its selected export.
 */
namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Xml.Linq;
  using NationalInstruments.ComponentEditor.SourceModel;
  using NationalInstruments.Core;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.Linking;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using NationalInstruments.SourceModel.Persistence;

  /// <summary>
  /// Stores a reference to a dependency referenced by a <see cref="ComponentConfiguration"/>.
  /// </summary>
  [DebuggerDisplay("ComponentConfigurationReferenceDependencySource Target={Target,nq}")]
  internal sealed class ComponentConfigurationReferenceDependencySource : ComponentConfigurationReference, IQualifiedSource
  {
    private const string ElementName = "ComponentConfigurationReferenceDependencySource";

    /// <summary>
    /// Stays null until Init runs; the private accessors below tolerate that, but Target
    /// dereferences the dependency directly and fails if read before Init.
    /// </summary>
    private DependencyCollection _dependencies;
    
    /// <summary>
    /// The constructor is private, so instances come only from the two factory methods, and both
    /// run Init.
    /// </summary>
    private ComponentConfigurationReferenceDependencySource()
    {
    }

    /// <inheritdoc />
    public override XName XmlElementName => XName.Get(ElementName, "http://www.schemas.example/GComponent.xsd");

    /// <summary>
    /// NOTE: This method is used by the SourceModel persistence system to deserialize
    /// from XML data stored on disk.
    /// </summary>
    [XmlParserFactoryMethod(ElementName, "http://www.schemas.example/GComponent.xsd")]
    private static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySource(IElementCreateInfo elementCreateInfo)
    {
      var result = new ComponentConfigurationReferenceDependencySource();
      // Init has to run before the element is used, because Target, Configuration and the
      // enumerations all go through the dependency collection that Init builds.
      result.Init(elementCreateInfo);
      return result;
    }

    /// <inheritdoc />
    protected override void Init(IElementCreateInfo info)
    {
      // The base initialization runs first, then the collection is built with exactly one
      // dependency that points back at this source.
      base.Init(info);

      _dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[]
      {
        CreateComponentConfigurationDependency()
      });
    }

    /// <summary>
    /// Creates a new instance of a <see cref="ComponentConfigurationReferenceDependencySource" /> based on the given
    /// <paramref name="componentConfiguration"/>.
    /// </summary>
    public static ComponentConfigurationReferenceDependencySource CreateComponentConfigurationReferenceDependencySource(ComponentConfiguration componentConfiguration)
    {
      // The configuration must be rooted before its associated content reference is looked up; an
      // unrooted configuration fails here with an ArgumentException.
      if (!componentConfiguration.Rooted)
      {
        throw new ArgumentException("Component configuration is not rooted in the project", nameof(componentConfiguration));
      }

      var componentConfigurationAssociatedSource = componentConfiguration.FindAssociatedContentReference();
      ValidateAssociatedContentReference(componentConfiguration, componentConfigurationAssociatedSource);

      // The new element is hosted by the same host as the configuration's associated content
      // reference.
      var element = CreateComponentConfigurationReferenceDependencySource(new ElementCreateInfo(componentConfigurationAssociatedSource.Host));
      // The stored name is relative to the target scope that owns the component definition's
      // referencing envoy, so it resolves from that scope.
      var qualifiedTarget = componentConfigurationAssociatedSource.MakeRelativeQualifiedName(((IQualifiedScopeService)componentConfiguration.ComponentDefinition.ReferencingEnvoy.GetOwningTargetScope()).Scope);
      element.Target = qualifiedTarget;
      return element;
    }

    /// <summary>
    /// This is null when there is no dependency, or when the selected export does not implement the
    /// configuration-specific export interface.
    /// </summary>
    private IComponentConfigurationDependencyTargetExport SelectedDependencyTargetExport => ComponentConfigurationDependency?.SelectedDependencyTargetExport as IComponentConfigurationDependencyTargetExport;

    /// <summary>
    /// Throws ArgumentException when the reference is missing or not rooted; the Configuration
    /// setter repeats these checks but throws InvalidOperationException instead.
    /// </summary>
    private static void ValidateAssociatedContentReference(ComponentConfiguration componentConfiguration, Envoy associatedContentReference)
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

    /// <inheritdoc />
    internal override ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo)
    {
      // The duplicate is produced by cloning this element, and the result is cast back to the base
      // reference type.
      return (ComponentConfigurationReference)this.CloneElement();
    }

    #region Properties

    /// <summary>
    /// Gets or sets the target this source depends on.
    /// </summary>
    public QualifiedName Target
    {
      // Nothing is stored locally; both the getter and the setter pass straight through to the
      // single dependency.
      get => ComponentConfigurationDependency.Target;
      set => ComponentConfigurationDependency.Target = value;
    }

    /// <inheritdoc />
    public override QualifiedName ComponentName
    {
      get
      {
        // ComponentEnvoy is null when the target does not resolve to a configuration, and that
        // case triggers the fallback below.
        var componentDefinition = ComponentEnvoy;
        if (componentDefinition == null)
        {
          // In broken cases, the config reference does not resolve to a component (e.g. a file that only has
          // build specs, not components), so we fall back to the name stored in the config reference. But this
          // code should not be hit for component shared clone buffers, or component build specifications, or
          // component build configurations.
          var componentNameInLocalScheme = Target.BeginningSegment;
          // The fallback name is the last part of Target's first segment, wrapped as a new
          // single-part qualified name.
          return new QualifiedName(componentNameInLocalScheme.Last);
        }

        var componentName = componentDefinition.Name;
        return componentName;
      }
    }

    /// <inheritdoc />
    public override Envoy ComponentEnvoy
    {
      get
      {
        // This is null whenever Configuration is null, because the null-conditional operator stops
        // before ComponentDefinition is read.
        return Configuration?.ComponentDefinition.ReferencingEnvoy;
      }

      // The component is always derived from the resolved configuration, so any attempt to set it
      // throws.
      protected set => throw new InvalidOperationException("ComponentEnvoy should never be set.");
    }

    /// <inheritdoc />
    public override ComponentConfiguration Configuration
    {
      // The configuration comes from the dependency's resolved target envoy and is null when
      // nothing resolves.
      get => (ComponentConfiguration)SelectedQualifiedTarget?.ReferenceElement;
      set
      {
        if (!value.Rooted)
        {
          throw new InvalidOperationException("Component configuration is not rooted in the project");
        }

        var componentConfigurationAssociatedSource = value.FindAssociatedContentReference();
        if (componentConfigurationAssociatedSource == null)
        {
          throw new InvalidOperationException("Component configuration does not have an associated content reference");
        }

        if (!componentConfigurationAssociatedSource.Rooted)
        {
          throw new InvalidOperationException("Component configuration's associated content reference is not rooted in the project");
        }

        // Unlike the factory, this makes the name relative to the build specification's target
        // scope service, not to the component definition's owning scope.
        Target = componentConfigurationAssociatedSource.MakeRelativeQualifiedName(((IQualifiedScopeService)BuildSpecification.ReferencingEnvoy.GetTargetScopeService()).Scope);
      }
    }

    /// <inheritdoc />
    public override IEnumerable<Envoy> GetAllTopLevelEnvoys()
    {
      if (SelectedDependencyTargetExport == null)
      {
        // When no export is selected, the result is an empty sequence rather than null.
        return Enumerable.Empty<Envoy>();
      }
      // Each exported name resolves to zero or one envoy, and SelectMany flattens these results,
      // so names that fail to resolve simply drop out.
      return SelectedDependencyTargetExport.TopLevelEnvoys.SelectMany(ResolveToComponentOwnedEnvoy);
    }

    /// <inheritdoc />
    public override IEnumerable<Envoy> GetAllExportedEnvoys()
    {
      if (SelectedDependencyTargetExport == null)
      {
        return Enumerable.Empty<Envoy>();
      }
      return SelectedDependencyTargetExport.ExportedEnvoys.SelectMany(ResolveToComponentOwnedEnvoy);
    }

    /// <inheritdoc />
    public override IEnumerable<Envoy> GetAllAlwaysIncludedEnvoys()
    {
      if (SelectedDependencyTargetExport == null)
      {
        return Enumerable.Empty<Envoy>();
      }
      return SelectedDependencyTargetExport.AlwaysIncludedEnvoys.SelectMany(ResolveToComponentOwnedEnvoy);
    }

    private IEnumerable<Envoy> ResolveToComponentOwnedEnvoy(QualifiedName componentOwnedQualifiedName)
    {
      Envoy configurationEnvoy;
      // ToList gathers every match so that TryGetSingleElement can separate exactly one match from
      // zero or several. For example, if two envoys match, nothing is yielded and an error is
      // logged.
      if (SelectedDependencyTargetExport.Scope.Resolve(componentOwnedQualifiedName).ToList().TryGetSingleElement(out configurationEnvoy))
      {
        yield return configurationEnvoy;
      }
      else
      {
        // This only records the error; the iterator ends without yielding, and the caller's
        // enumeration continues with the next name.
        Log.ReportErrorInternal(4163608929u,
          "Resolve found zero or more than one match for a configuration's component owned envoy. Envoy name: {0}, Configuration: {1}", componentOwnedQualifiedName, SelectedQualifiedTarget.MakeDebugAbsoluteQualifiedName());
      }
    }

    #endregion

    #region Implementation of IQualifiedSource

    /// <inheritdoc />
    public DependencyCollection Dependencies => _dependencies;

    #endregion

    #region Helpers

    private ComponentConfigurationDependency CreateComponentConfigurationDependency()
    {
      // The toggle is read when Init runs, so changing it affects only instances initialized
      // afterwards.
      if (FeatureToggles.ComponentEditorFeatureToggles.IsWeakDependencyFromConfigReferenceToForEditConfigEnabled)
      {
        return new WeakComponentConfigurationDependency(this);
      }
      else
      {
        return new ComponentConfigurationDependency((IQualifiedSource)this);
      }
    }

    /// <summary>
    /// The collection holds exactly the one dependency created in Init, so First returns that
    /// dependency; the result is null only when the collection does not exist yet.
    /// </summary>
    private ComponentConfigurationDependency ComponentConfigurationDependency => (ComponentConfigurationDependency)_dependencies?.First(this);

    /// <summary>
    /// This is the qualified target envoy in the build specification scope.
    /// </summary>
    private Envoy SelectedQualifiedTarget => ComponentConfigurationDependency?.SelectedTargetEnvoy;

    #endregion

    #region Property symbols

    /// <summary>
    /// Represents the <see cref="Target"/>.
    /// </summary>
    public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<ComponentConfigurationReferenceDependencySource>(
      nameof(Target),
      obj => obj.Target,
      (obj, value) => obj.Target = (QualifiedName)value,
      PropertySerializers.QualifiedNameSerializer,
      QualifiedName.Empty);

    #endregion
  }
}

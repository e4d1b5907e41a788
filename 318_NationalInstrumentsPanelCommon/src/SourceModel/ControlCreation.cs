using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Creates controls asynchronously from a creator and a configurator.
/// </summary>
public delegate Task<IEnumerable<UIModel>> AsyncControlCreator(ICreateControlContext context, ControlCreator controlCreator, ControlConfigurator controlConfigurator);

/// <summary>
/// Configures a newly created control.
/// </summary>
[StableApi]
public delegate void ControlConfigurator(ICreateControlContext context, UIModel controlModel);

/// <summary>
/// Creates a control.
/// </summary>
[StableApi]
public delegate UIModel ControlCreator();

/// <summary>
/// Controls that are built in.
/// </summary>
public enum BuiltInControl
{
    /// <summary>A cartesian graph.</summary>
    CartesianGraph,
    /// <summary>A round switch.</summary>
    RoundSwitch,
    /// <summary>A stop button.</summary>
    StopButton,
}

/// <summary>
/// The context in which a control is created.
/// </summary>
[StableApi]
public interface ICreateControlContext : IServiceAggregator, IQueryService
{
    /// <summary>Gets the built in control to create, if any.</summary>
    BuiltInControl? BuiltInControl { get; }

    /// <summary>Gets the context that owns this context.</summary>
    ICreateControlContext ContextOwner { get; }

    /// <summary>Gets the directionality of the control.</summary>
    Directionality Directionality { get; }

    /// <summary>Gets whether the control is buffered.</summary>
    bool IsBuffered { get; }

    /// <summary>Gets the composition host.</summary>
    ICompositionHost Host { get; }

    /// <summary>Gets whether this is the root context.</summary>
    bool IsRoot { get; }

    /// <summary>Gets the identifier of the panel palette.</summary>
    string PanelPaletteIdentifier { get; }

    /// <summary>Gets the scoped control builder.</summary>
    IScopedControlBuilder ScopedControlBuilder { get; }

    /// <summary>Gets the target scope.</summary>
    IQualifiedScope TargetScope { get; }

    /// <summary>Gets the type of the control.</summary>
    ValriTor Type { get; }

    /// <summary>Creates a context for a built in control.</summary>
    ICreateControlContext CreateBuiltInContext(BuiltInControl builtInControl);

    /// <summary>Creates a context for a child control.</summary>
    ICreateControlContext CreateChildContext(IScopedControlBuilder scopedControlBuilder, ValriTor childType);

    /// <summary>Creates a context for a built in child control.</summary>
    ICreateControlContext CreateChildContext(IScopedControlBuilder scopedControlBuilder, ValriTor childType, BuiltInControl builtInControl);

    /// <summary>Initializes the scope of the context.</summary>
    void InitializeScope(IScopedControlBuilder scopedControlBuilder);
}

/// <summary>
/// Creates controls as merge scripts.
/// </summary>
[StableApi]
public interface ICreateControls
{
    /// <summary>Creates the controls for the given context.</summary>
    Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context);

    /// <summary>Gets whether values from the UI model are used.</summary>
    bool UseValuesFromUIModel { get; }
}

/// <summary>
/// A factory that creates controls.
/// </summary>
public interface IControlFactory
{
    /// <summary>Returns whether a control is allowed for the context's type.</summary>
    bool IsControlAllowedForType(ICreateControlContext context);

    /// <summary>Creates the controls for the given context.</summary>
    Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context);

    /// <summary>Called when any control has been created.</summary>
    Task OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel);
}

/// <summary>
/// Metadata of a control factory.
/// </summary>
[MetadataViewImplementation(typeof(ControlFactoryInfoImplementation))]
public interface IControlFactoryInfo
{
    /// <summary>Gets the identifier of the panel palette.</summary>
    [DefaultValue("Panel")]
    string PanelPaletteIdentifier { get; }

    /// <summary>Gets the weight of the factory.</summary>
    [DefaultValue(0.5)]
    double Weight { get; }
}

/// <summary>
/// Validates whether a control can be placed in an owner.
/// </summary>
public interface IControlHierarchyValidator
{
    /// <summary>Returns whether the child is valid in the owner.</summary>
    bool IsValid(Element potentialOwner, UIModel potentialChild, ValriTor childDataType);
}

/// <summary>
/// Metadata of a control hierarchy validator.
/// </summary>
[MetadataViewImplementation(typeof(ControlHierarchyValidatorInfoImplementation))]
public interface IControlHierarchyValidatorInfo
{
    /// <summary>Gets the identifier of the panel palette.</summary>
    [DefaultValue("Panel")]
    string PanelPaletteIdentifier { get; }
}

/// <summary>
/// Provides the type of a control model.
/// </summary>
[StableApi]
public interface IControlModelTypeProvider
{
    /// <summary>Gets the type of the control model.</summary>
    ValriTor GetControlType(UIModel controlModel);
}

/// <summary>
/// Creates labels for models.
/// </summary>
public interface ILabelModelFactory
{
    /// <summary>Creates a label for the given model.</summary>
    LabelModel CreateLabel(UIModel forModel);
}

/// <summary>
/// Behavior for setting the directionality of a control.
/// </summary>
public interface IDirectionalityBehavior
{
    /// <summary>Gets whether both control and indicator are supported.</summary>
    bool SupportsControlAndIndicator { get; }

    /// <summary>Sets the directionality of the control model.</summary>
    void SetDirectionality(UIModel controlModel, Directionality directionality);
}

/// <summary>
/// Metadata of a grouped control.
/// </summary>
[MetadataViewImplementation(typeof(GroupedControlMetadataViewImplementation))]
public interface IGroupedControlMetadataView
{
    /// <summary>Gets the model type.</summary>
    [DefaultValue(null)]
    string ModelType { get; }
}

/// <summary>
/// Metadata of a model that has grouped controls.
/// </summary>
[MetadataViewImplementation(typeof(HasGroupedControlsMetadataViewImplementation))]
public interface IHasGroupedControlsMetadataView
{
    /// <summary>Gets the model type.</summary>
    [DefaultValue(null)]
    string ModelType { get; }
}

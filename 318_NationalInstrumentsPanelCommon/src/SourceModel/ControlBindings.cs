using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// A binding expression of a control.
/// </summary>
public interface IControlBindingExpression<out TTarget> where TTarget : class
{
    /// <summary>Gets the target of the binding.</summary>
    TTarget Target { get; }
}

/// <summary>
/// Manages the bindings of controls.
/// </summary>
public interface IControlBindingManager<out TBinding, in TTarget>
    where TBinding : IControlBinding<TTarget>
    where TTarget : class
{
    /// <summary>Clears the bindings of the bindable.</summary>
    void ClearBindings(IPanelBindable bindable);

    /// <summary>Gets all bindings.</summary>
    IEnumerable<TBinding> GetBindings();

    /// <summary>Gets the bindings of the bindable.</summary>
    IEnumerable<TBinding> GetBindings(IPanelBindable bindable);

    /// <summary>Gets the bindings of a property of the bindable.</summary>
    IEnumerable<TBinding> GetBindings(IPanelBindable bindable, PropertySymbol propertySymbol);

    /// <summary>Gets the bindings to the target.</summary>
    IEnumerable<TBinding> GetBindings(TTarget target);

    /// <summary>Returns whether the bindable has a binding.</summary>
    bool HasBinding(IPanelBindable bindable);

    /// <summary>Removes the binding of a property of the bindable.</summary>
    void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol);

    /// <summary>Binds a property of the bindable to the target.</summary>
    void SetBinding(IPanelBindable bindable, PropertySymbol propertySymbol, TTarget target);

    /// <summary>Binds a property of the bindable to the target while loading or merging.</summary>
    void SetBindingForLoadOrMerge(IPanelBindable bindable, PropertySymbol propertySymbol, TTarget target);
}

/// <summary>
/// A binding between a property of a bindable and a target.
/// </summary>
public interface IControlBinding<out TTarget> where TTarget : class
{
    /// <summary>Gets the target of the binding.</summary>
    TTarget Target { get; }

    /// <summary>Gets the bindable.</summary>
    IPanelBindable Bindable { get; }

    /// <summary>Gets the name of the bound property.</summary>
    string PropertyName { get; }

    /// <summary>Gets the bound property.</summary>
    PropertySymbol PropertySymbol { get; }

    /// <summary>Gets whether the bound property is the default property.</summary>
    bool IsDefaultProperty { get; }
}

/// <summary>
/// Customizes the binding expression of a control.
/// </summary>
public interface ICustomizeBindingExpression
{
    /// <summary>Creates the binding expression for the property path.</summary>
    string CreateBindingExpression(string propertyPath, XamlGeneratingHints hints);
}

/// <summary>
/// Maps binding targets of an HTML control to indices.
/// </summary>
public interface IHtmlControlBindingMap
{
    /// <summary>Gets the index of the binding target.</summary>
    int IndexForBindingTarget(Content bindingTarget);
}

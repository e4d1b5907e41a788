using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// An interface that represents a context which is to be used when interacting with control bindings. It provides 
/// an interface to find the bindings which have been applied to a panel, including if they have been deserialized 
/// on a panel or if they are to be applied 
/// </summary>
public interface IControlBindingContext
{
    /// <summary>
    /// The panel that this binding context is for.
    /// </summary>
    ControlPanelModel Panel { get; }

    /// <summary>
    /// Acquires a lock that will release once disposed. While it is locked, ECV updates in other instances will
    /// be suppressed, so be sure to dispose of the result once work is complete.
    /// </summary>
    /// <returns>A disposable that will release the lock on the binding context upon being disposed.</returns>
    IDisposable AcquireWriteLock();

    /// <summary>
    /// Applies a binding between a bindable and a model.
    /// </summary>
    void ApplyBinding(VisualModel controlModel, NationalInstruments.DataTypes.ValriTor dataType);

    /// <summary>
    /// Initializes the PBinding context, this can then be used to retrieve the bindings from the panel.
    /// </summary>
    /// <param name="panelPaletteIdentifier">The name of the palette being used by the panel.</param>
    void Initialize(string panelPaletteIdentifier);

    /// <summary>
    /// Removes a binding between a bindable and a model.
    /// </summary>
    void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol);

    /// <summary>
    /// Removes any bindings which are currently in the context. All bindable objects must be
    /// reinitialized in order to use this context again.
    /// </summary>
    void Reset();
}

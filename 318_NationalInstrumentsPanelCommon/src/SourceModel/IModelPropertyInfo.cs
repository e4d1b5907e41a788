using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// An interface for control models to expose if they have any non-bindable properties, as well as providing a
/// mechanism to return their type's default bindable property.
/// </summary>
[StableApi]
public interface IModelPropertyInfo
{
    /// <summary>
    /// Gets the property to bind by default when opening the "Bind To" context menu.
    /// </summary>
    public PropertySymbol DefaultBindableProperty { get; }

    /// <summary>
    /// Gets the list of properties which the model is declared to have which we should not ever want to bind.
    /// </summary>
    public IEnumerable<PropertySymbol> NonBindableProperties { get; }
}

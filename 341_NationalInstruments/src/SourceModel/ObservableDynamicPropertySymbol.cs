using System;
using System.Collections;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// A DynamicPropertySymbol which has an observer that calls an action when the property changes
  /// </summary>
  internal sealed class ObservableDynamicPropertySymbol<T> : DynamicPropertySymbol<T>, IObservableDynamicPropertySymbol
  {
    /// <summary>
    /// Constructor for a DynamicPropertySymbol
    /// </summary>
    /// <param name="name">Name of the DynamicPropertySymbol</param>
    /// <param name="defaultValue">Default value for the DynamicPropertySymbol</param>
    /// <param name="ownerType">Owner of the DynamicPropertySymbol</param>
    /// <param name="serializer">Serializer for the DynamicPropertySymbol</param>
    /// <param name="attributes">Attributes for the DynamicPropertySymbol</param>
    /// <param name="dynamicAttributes">Additional attributes for the DynamicPropertySymbol when added dynamically (not in code)</param>
    /// <param name="equalityComparer">Equality comparer to use for the DynamicPropertySymbol</param>
    /// <param name="displayName">Display name of the DynamicPropertySymbol</param>
    /// <param name="observer">The observer that is called when the property changes</param>
    public ObservableDynamicPropertySymbol(XName name, T defaultValue, Type ownerType,
  IElementPropertySerializer serializer, PropertySymbolAttributes attributes, DynamicPropertySymbolAttributes dynamicAttributes = DynamicPropertySymbolAttributes.None,
  IEqualityComparer? equalityComparer = null, string? displayName = null, ISystemModelPropertyObserver? observer = null)
  : base(name, defaultValue, ownerType, serializer, attributes, dynamicAttributes, equalityComparer, displayName)
    {
      // The observer is optional and may be null, in which case a property change has no observer
      // to notify.
      Observer = observer;
    }

    /// <summary>
    /// The observer that is called when the property changes
    /// </summary>
    public ISystemModelPropertyObserver? Observer { get; }
  }
}

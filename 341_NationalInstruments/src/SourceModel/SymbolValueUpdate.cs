using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Represents an event on dynamic property with old and new values.
  /// </summary>
  [StableApi]
  public sealed class SymbolValueUpdate
  {
    /// <summary>
    /// Creates a symbol update that represents the addition of a symbol value.
    /// </summary>
    /// <param name="symbol">The symbol that the add is described for.</param>
    /// <param name="newValue">The value being added to the symbol.</param>
    public static SymbolValueUpdate CreateAdd(DynamicPropertySymbol symbol, object newValue)
    {
      // The public factories set the local and overall change types to the same value and pass no
      // catalog value.
      return new SymbolValueUpdate(symbol, null, newValue, null, DynamicPropertyChangeType.Add, DynamicPropertyChangeType.Add);
    }
    /// <summary>
    /// Creates a symbol update that represents a replacement in the symbol value.
    /// </summary>
    /// <param name="symbol">The symbol that the replacement is described for.</param>
    /// <param name="oldValue">The value being replaced.</param>
    /// <param name="newValue">The value replacing the old value.</param>
    public static SymbolValueUpdate CreateReplace(DynamicPropertySymbol symbol, object oldValue, object newValue)
    {
      return new SymbolValueUpdate(symbol, oldValue, newValue, null, DynamicPropertyChangeType.Replace, DynamicPropertyChangeType.Replace);
    }
    /// <summary>
    /// Creates a symbol update that represents a change in the symbol value which clears a value.
    /// </summary>
    /// <param name="symbol">The symbol that the clear is described for.</param>
    /// <param name="oldValue">The value being cleared.</param>
    public static SymbolValueUpdate CreateClear(DynamicPropertySymbol symbol, object oldValue)
    {
      return new SymbolValueUpdate(symbol, oldValue, null, null, DynamicPropertyChangeType.Clear, DynamicPropertyChangeType.Clear);
    }

    /// <summary>
    /// localChangeType describes the local store; changeType describes the overall value once the
    /// catalog value is taken into account. The two differ only when a catalog value exists.
    /// </summary>
    internal SymbolValueUpdate(DynamicPropertySymbol symbol, object oldLocalValue, object newLocalValue, object catalogValue, DynamicPropertyChangeType localChangeType, DynamicPropertyChangeType changeType)
    {
      if (localChangeType == DynamicPropertyChangeType.Add && oldLocalValue != null)
      {
        throw new ArgumentException("SymbolValueUpdate that is a local add should not have an old local value.", nameof(oldLocalValue));
      }
      if (localChangeType == DynamicPropertyChangeType.Clear && newLocalValue != null)
      {
        throw new ArgumentException("SymbolValueUpdate that is a local clear should not have a new local value.", nameof(newLocalValue));
      }
      // An overall add or clear means the property had no value before or has none after, so no
      // catalog value may be present.
      if (changeType == DynamicPropertyChangeType.Add)
      {
        if (oldLocalValue != null || catalogValue != null)
        {
          throw new ArgumentException("SymbolValueUpdate that is an add should not have an old local value or catalog value.", nameof(oldLocalValue));
        }
      }
      if (changeType == DynamicPropertyChangeType.Clear)
      {
        if (newLocalValue != null || catalogValue != null)
        {
          throw new ArgumentException("SymbolValueUpdate that is a clear should not have a new local value or catalog value.", nameof(newLocalValue));
        }
      }

      Symbol = symbol;
      OldLocalValue = oldLocalValue;
      NewLocalValue = newLocalValue;
      // The local value wins over the catalog value. For example, old local null with catalog 5
      // gives OldValue 5.
      OldValue = oldLocalValue ?? catalogValue;
      // After a local clear, the catalog value shows through again. For example, clearing local 7
      // over catalog 5 gives NewValue 5, not null.
      NewValue = newLocalValue ?? (localChangeType == DynamicPropertyChangeType.Clear ? catalogValue : null);
      LocalChangeType = localChangeType;
      ChangeType = changeType;    
    }

    /// <summary>
    /// Gets a reference to the dynamic property upon which the event has occurred.
    /// </summary>
    public DynamicPropertySymbol Symbol { get; private set; }
    /// <summary>
    /// Gets the previous value of the dynamic property represented by <see cref="Symbol"/>.
    /// </summary>
    public object OldValue { get; private set; }
    /// <summary>
    /// Gets the value to which the dynamic property has been set.
    /// </summary>
    public object NewValue { get; private set; }
    /// <summary>
    /// Gets the new value set in the local storage.
    /// </summary>
    internal object NewLocalValue { get; private set; }
    /// <summary>
    /// Gets the old value set in the local storage.
    /// </summary>
    internal object OldLocalValue { get; private set; }
    /// <summary>
    /// Gets whether the change in the property value is due to add/replace/delete/clear operations. 
    /// </summary>
    public DynamicPropertyChangeType ChangeType { get; private set; }

    /// <summary>
    /// May differ from ChangeType: a local add over a catalog value is a local Add but an overall
    /// Replace.
    /// </summary>
    internal DynamicPropertyChangeType LocalChangeType { get; private set; }
  }
}

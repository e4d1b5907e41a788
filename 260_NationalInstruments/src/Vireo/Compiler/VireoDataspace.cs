using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Used to store and access values needed at runtime by the rest of the UI Framework.
  /// </summary>
  public class VireoDataspace : INativeDataspace, IDataspace
  {
    /// <summary>
    /// Holds every value. Keys are property names, and values are kept as given with no type
    /// checks.
    /// </summary>
    private readonly Dictionary<string, object> _valueDictionary = new Dictionary<string, object>();

    /// <summary>
    /// The values the dataspace was made with: each property's default.
    /// </summary>
    private readonly Dictionary<string, object> _defaultValues;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dataItemValues">Initial values to te used in the Dataspace.</param>
    public VireoDataspace(Dictionary<string, object> dataItemValues)
    {
      // Entries are copied into this dataspace's own dictionary, so keys added to the passed
      // dictionary later have no effect here. A null argument throws.
      foreach (var key in dataItemValues.Keys)
      {
        SetPropertyValue(key, dataItemValues[key]);
      }
      _defaultValues = new Dictionary<string, object>(_valueDictionary);
    }

    /// <summary>
    /// Gets whether the dataspace holds at least one property.
    /// </summary>
    public bool Any() => _valueDictionary.Count > 0;

    /// <summary>
    /// Sets a property back to the value the dataspace was made with.
    /// </summary>
    /// <param name="propertyName">The name of the property.</param>
    public void ReinitializeToDefaultPropertyValue(string propertyName)
    {
      // An unknown name throws KeyNotFoundException, as GetPropertyValue does.
      SetPropertyValue(propertyName, _defaultValues[propertyName]);
    }

    /// <summary>
    /// Returns a list of all PropertyNames stored in this dataspace.
    /// </summary>
    public IEnumerable<string> PropertyNames => this._valueDictionary.Keys.ToArray();

    /// <summary>
    /// Called on periodic updates; this dataspace has nothing to update.
    /// </summary>
    /// <param name="condition">Should be an IStandardCondition for the condition that is being signaled.</param>
    public void Update(PeriodicUpdateCondition condition)
    {
      // nothing to update
    }

    /// <summary>
    /// Returns the value corresponding to the given property name.
    /// </summary>
    /// <param name="propertyName">Property name to get value for that is stored in this Dataspace.</param>
    /// <returns>Value to return</returns>
    public object GetPropertyValue(string propertyName)
    {
      // An unknown name throws KeyNotFoundException; check PropertyNames first.
      return _valueDictionary[propertyName];
    }

    /// <summary>
    /// Sets the property name to the given value.
    /// </summary>
    /// <param name="propertyName">The Property name to store.</param>
    /// <param name="value">Value of the property name to store.</param>
    public void SetPropertyValue(string propertyName, object value)
    {
      // Adds the name or overwrites its value. PropertyChanged is not raised.
      _valueDictionary[propertyName] = value;
    }

    /// <summary>
    /// This method is called before the values are accessed and returns a Disposable object that should be disposed after accessing the values of the Component.
    /// The code is still responsible for checking to make sure the value has a corresponding PropertyName.
    /// </summary>
    /// <returns>Disposable object for this dataspace.</returns>
    public IDisposable EnsureDataAvailability()
    {
      // Values always sit in memory, so there is nothing to acquire. The returned object is built
      // with no action, but callers still dispose it as the contract requires.
      return new DisposeAction(null);
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the PropertyChanged event.
    /// </summary>
    /// <param name="propertyName">Used to identify the property that has changed.</param>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}

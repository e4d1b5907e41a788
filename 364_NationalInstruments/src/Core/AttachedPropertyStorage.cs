using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Singleton class for storing attached properties.
    /// Use AttachedPropertyStorage.Instance to get the singleton instance.
    /// </summary>
    public class AttachedPropertyStorage
    {
        /// <summary>
        /// Singleton instance of the class.
        /// </summary>
        private static readonly AttachedPropertyStorage _singletonInstance = new AttachedPropertyStorage();

        /// <summary>
        /// Dictionary from symbols to instances of attached data.
        /// </summary>
        private readonly Dictionary<PropertySymbol, ConditionalWeakTable<object, object>> _allAttachedSymbols =
            new Dictionary<PropertySymbol, ConditionalWeakTable<object, object>>();

        /// <summary>
        /// Dictionary from symbol owners to list of attached symbols.
        /// </summary>
        private readonly ConditionalWeakTable<object, ThriftyHashSet<PropertySymbol>> _definedSymbols =
            new ConditionalWeakTable<object, ThriftyHashSet<PropertySymbol>>();

        /// <summary>
        /// A private constructor keeps Instance the only object, so all attached values share one
        /// store.
        /// </summary>
        private AttachedPropertyStorage()
        {
        }

        /// <summary>
        /// Gets the singleton instance for this class.
        /// </summary>
        public static AttachedPropertyStorage Instance
        {
            get
            {
                return _singletonInstance;
            }
        }

        /// <summary>
        /// Attempts to get attached value of the given symbol for the given owner.
        /// </summary>
        /// <param name="symbol">The symbol for which to retrieve the value.</param>
        /// <param name="owner">The owner of the symbol.</param>
        /// <param name="value">The variable to populate with the value if one is found.</param>
        /// <returns>True of a value is found, false otherwise.</returns>
        private bool TryGetAttachedValue(PropertySymbol symbol, object owner, out object value)
        {
            // UnsetValue is the result when no entry exists for the symbol, so the out value is
            // never left unassigned.
            value = PlatformDependencyProperty.UnsetValue;
          
            // The storage object itself is the lock, and every read and write of both tables takes
            // it.
            lock (this)
            {
                ConditionalWeakTable<object, object> attachedValues;
                if (!_allAttachedSymbols.TryGetValue(symbol, out attachedValues))
                {
                    return false;
                }

                return attachedValues.TryGetValue(owner, out value);
            }
        }

        /// <summary>
        /// Gets the given attached property for the given owner.
        /// </summary>
        /// <param name="symbol">The symbol for which to retrieve the value.</param>
        /// <param name="owner">The owner of the symbol.</param>
        /// <param name="allowDefaultValue">Determines whether the default value should be returned if the CLR value is not set.</param>
        /// <returns>The attached value, or the default value of the symbol if not specified.</returns>
        public object GetAttachedValue(PropertySymbol symbol, object owner, bool allowDefaultValue)
        {
            object value;
            if (!TryGetAttachedValue(symbol, owner, out value))
            {
                // UnsetValue, not null, marks a value that was never set, since null can be a
                // stored value.
                return allowDefaultValue ?
                    symbol.GetDefaultValue(owner) :
                    PlatformDependencyProperty.UnsetValue;  // It's not specified explicitly!
            }

            return value;
        }

        /// <summary>
        /// Sets the given attached property for the given owner.
        /// </summary>
        /// <param name="symbol">The symbol for which to set the value.</param>
        /// <param name="owner">The owner of the symbol.</param>
        /// <param name="value">The value.</param>
        public void SetAttachedValue(PropertySymbol symbol, object owner, object value)
        {
            // Checked before locking so an unsupported symbol never creates table entries.
            if (!symbol.GetSupportsAttachment(owner))
            {
                throw new InvalidOperationException(
                    string.Format(
                        System.Globalization.CultureInfo.CurrentCulture,
                        "Symbol '{0}' does not support attachment.",
                        symbol.FullyQualifiedName));
            }

            lock (this)
            {
                ConditionalWeakTable<object, object> symbolMap;
                if (!_allAttachedSymbols.TryGetValue(symbol, out symbolMap))
                {
                    symbolMap = new ConditionalWeakTable<object, object>();
                    _allAttachedSymbols[symbol] = symbolMap;
                }

                ThriftyHashSet<PropertySymbol> ownerSymolMap;
                // Owners are keyed weakly, so their symbol sets go away when the owner is
                // collected.
                if (!_definedSymbols.TryGetValue(owner, out ownerSymolMap))
                {
                    ownerSymolMap = new ThriftyHashSet<PropertySymbol>();
                    _definedSymbols.Add(owner, ownerSymolMap);
                }

                // Always remove and re-add the symbol. This is to
                // maintain definition order
                symbolMap.Remove(owner);
                // The weak table throws on a duplicate key, so the old entry must be removed
                // before the new one is added.
                symbolMap.Add(owner, value);
                // Adding a symbol already in the set leaves it unchanged.
                ownerSymolMap.Add(symbol);
            }
        }

        /// <summary>
        /// Checks whether the given property has been set explicitly for the given owner.
        /// </summary>
        /// <param name="symbol">The symbol to check for.</param>
        /// <param name="owner">The owner of the symbol.</param>
        /// <returns>True if a value is set for the symbol.</returns>
        public bool IsAttachedValueSet(PropertySymbol symbol, object owner)
        {
            object value;
            return TryGetAttachedValue(symbol, owner, out value);
        }

        /// <summary>
        /// Clears the storage for the given symbol and owner.
        /// </summary>
        /// <param name="symbol">The symbol for which to clear the value.</param>
        /// <param name="owner">The owner of the symbol.</param>
        public void ClearAttachedValue(PropertySymbol symbol, object owner)
        {
            lock (this)
            {
                ConditionalWeakTable<object, object> symbolMap;
                if (_allAttachedSymbols.TryGetValue(symbol, out symbolMap))
                {
                    symbolMap.Remove(owner);

                    ThriftyHashSet<PropertySymbol> ownerSymolMap;
                    if (_definedSymbols.TryGetValue(owner, out ownerSymolMap))
                    {
                        ownerSymolMap.Remove(symbol);
                        // An owner's empty set is dropped so it does not linger.
                        if (ownerSymolMap.Count == 0)
                        {
                            _definedSymbols.Remove(owner);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets the collection of attached properties (defined by their symbols) for a given owner.
        /// </summary>
        /// <param name="owner">The owner of the symbol.</param>
        /// <returns>Enumeration of properties.</returns>
        public IEnumerable<PropertySymbol> GetAttachedProperties(object owner)
        {
            lock (this)
            {
                ThriftyHashSet<PropertySymbol> ownerSymbolMap;
                // A copy is returned so callers can enumerate it after the lock is released.
                return _definedSymbols.TryGetValue(owner, out ownerSymbolMap) ?
                    ownerSymbolMap.ToArray() : Enumerable.Empty<PropertySymbol>();
            }
        }

        /// <summary>
        ///  Gets the collection of attached property (defined by their symbols) value pairs for a given owner.
        /// </summary>
        /// <param name="owner">The owner of the symbol.</param>
        /// <returns>Enumeration of properties.</returns>
        public IEnumerable<KeyValuePair<PropertySymbol, object>> GetAttachedPropertyValues(object owner)
        {
            lock (this)
            {
                ThriftyHashSet<PropertySymbol> ownerSymbolMap;
                // The pairs are copied while the lock is held, so callers can enumerate them
                // after it is released; pairs whose value is null are left out.
                return _definedSymbols.TryGetValue(owner, out ownerSymbolMap) ?
                    ownerSymbolMap.Select(symbol =>
                        {
                            object value;
                            _allAttachedSymbols[symbol].TryGetValue(owner, out value);
                            return new KeyValuePair<PropertySymbol, object>(symbol, value);
                        }).Where(pair => pair.Value != null).ToArray() :
                    Enumerable.Empty<KeyValuePair<PropertySymbol, object>>();
            }
        }
    }
}

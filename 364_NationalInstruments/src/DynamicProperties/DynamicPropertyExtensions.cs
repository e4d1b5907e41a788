using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Extension methods for using dynamic properties.
	/// </summary>
	public static class DynamicPropertyExtensions
	{
		private static IPropertyLocalStorage GetStorageFromPropertyOwner(object propertyOwner)
		{
			var propertyStorage = propertyOwner as IPropertyLocalStorage;
			var propertyStorageProxy = propertyOwner as IPropertyLocalStorageProxy;
			if (propertyStorage == null && propertyStorageProxy != null)
				return propertyStorageProxy.PropertyLocalStorage;
			return propertyStorage;
		}
		/// <summary>
		/// Sets the value of a dynamic property object
		/// </summary>
		/// <param name="propertyOwner">An instance that has the property.</param>
		/// <param name="propertyObject">A dynamic property object.</param>
		/// <param name="value">A new value for the property</param>
		public static void SetPropertyValue(this object propertyOwner, PropertySymbol propertyObject, object value)
		{
			// The order is validate, coerce, compare, store, then notify.
			var metadata = propertyObject.GetMetadata(propertyOwner);

			//Validate the value
			if (metadata.ValidateValue != null && !metadata.ValidateValue(value))
			{
				// A value that fails validation is silently dropped; no exception is thrown.
				return;
			}

			//Coerce the value
			if (metadata.CoerceValue != null)
			{
				value = metadata.CoerceValue(propertyOwner, value);
			}

			// see if property owner can store it themselves
			var propertyStorage = GetStorageFromPropertyOwner(propertyOwner);

			// if we have a property changed handler, see if the new value is actually different from the old value
			object originalValue = null;
			if (metadata.PropertyChanged != null)
			{
				originalValue = GetPropertyValue(propertyOwner, propertyObject);
				// The equality check happens only when a change handler exists; without one, every
				// set is written.
				if (Equals(originalValue, value))
					return;
			}

			try
			{
				// Local storage is tried first; when it declines, the value falls through to
				// attached storage.
				if (propertyStorage != null && propertyStorage.TrySetValue(propertyObject, value))
				{
					if (metadata.PropertyChanged != null)
					{
						metadata.PropertyChanged(propertyOwner, new PropertySymbolChangedEventArgs(propertyObject, originalValue, value));
					}
					return;
				}
			}
			catch (InvalidCastException invalidCast)
			{
				// Reports the failing property and value type; a null value would throw
				// NullReferenceException here instead.
				throw new InvalidOperationException(String.Concat("Property '", propertyObject.FullyQualifiedName,
					"' does not support values of type: ",value.GetType()),invalidCast);
			}

			if (metadata.SupportsAttachment)
			{
				AttachedPropertyStorage.Instance.SetAttachedValue(propertyObject, propertyOwner, value);
				if (metadata.PropertyChanged != null)
				{
					metadata.PropertyChanged(propertyOwner, new PropertySymbolChangedEventArgs(propertyObject, originalValue, value));
				}
			}
			else
			{
				var valueAsTypeName = value?.GetType().Name ?? "null";
				throw new InvalidOperationException(
					FormattableString.Invariant(
						$"Could not set property \'{propertyObject.FullyQualifiedName}\' on {propertyOwner.GetType().Name} with value of type {valueAsTypeName}.  Owner could not store the property locally and the property does not support attachment."));
			}
		}

		/// <summary>
		/// Gets the value of a dynamic property
		/// </summary>
		/// <param name="propertyOwner">The instance we are getting the value from</param>
		/// <param name="propertyObject">The dynamic property</param>
		/// <returns>The value, or PropertySymbol.UnsetValue if the value is not set</returns>
		public static object GetPropertyValue(this object propertyOwner, PropertySymbol propertyObject)
		{
			return GetPropertyValue(propertyOwner, propertyObject, true);
		}

		/// <summary>
		/// Gets the value of a dynamic property as the type the caller reads it as (259/390 read a project's and an
		/// envoy's properties so).
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="propertyOwner">The instance we are getting the value from</param>
		/// <param name="propertyObject">The dynamic property</param>
		/// <returns>The value (the property's default when unset), or default(T) when it is none of T</returns>
		public static T GetPropertyValue<T>(this object propertyOwner, PropertySymbol propertyObject)
		{
			return GetPropertyValue(propertyOwner, propertyObject, true) is T value ? value : default(T);
		}

		/// <summary>
		/// Gets the value of a dynamic property
		/// </summary>
		/// <param name="propertyOwner">The instance we are getting the value from</param>
		/// <param name="propertyObject">The dynamic property</param>
		/// <param name="allowDefaultValue">Whether the default value should be returned if an actual value is unset</param>
		/// <returns>The value, or PropertySymbol.DefaultValue or PropertySymbol.UnsetValue depending on parameters</returns>
		internal static object GetPropertyValue(this object propertyOwner, PropertySymbol propertyObject, bool allowDefaultValue)
		{

			// see if property owner can store it themselves

			var propertyStorage = GetStorageFromPropertyOwner(propertyOwner);

			object value = null;

			if (propertyStorage == null || !propertyStorage.TryGetValue(propertyObject, out value))
			{
				// This branch is used when there is no local storage or the symbol is not stored
				// locally.
				if (propertyObject.GetSupportsAttachment(propertyOwner))
				{
					value = AttachedPropertyStorage.Instance.GetAttachedValue(propertyObject, propertyOwner,
						allowDefaultValue);
				}
				else
				{
					// Returns the default value or UnsetValue depending on allowDefaultValue.
					value = allowDefaultValue
						? propertyObject.GetDefaultValue(propertyOwner)
						: PlatformDependencyProperty.UnsetValue;
				}
			}

			return value;
		}

		/// <summary>
		/// Clears any value for the property, reverting it to the default value
		/// </summary>
		/// <param name="propertyOwner">The object whose symbol should be removed.</param>
		/// <param name="propertyObject">The symbol to remove.</param>
		public static void ClearPropertyValue(this object propertyOwner, PropertySymbol propertyObject)
		{
			PropertySymbolMetadata metadata = propertyObject.GetMetadata(propertyOwner);
			object originalValue = null;
			if (metadata.PropertyChanged != null)
			{
				originalValue = GetPropertyValue(propertyOwner, propertyObject);
			}
			IPropertyLocalStorage propertyStorage = GetStorageFromPropertyOwner(propertyOwner);
			// Clears both stores, so a value held in either one is removed.
			if (propertyStorage != null)
				propertyStorage.ClearValue(propertyObject);
			if (metadata.SupportsAttachment)
			{
				AttachedPropertyStorage.Instance.ClearAttachedValue(propertyObject, propertyOwner);
			}

			if (metadata.PropertyChanged != null)
			{
				// Notifies with the metadata default as the new value, even if no value had been
				// set.
				metadata.PropertyChanged(propertyOwner, new PropertySymbolChangedEventArgs(propertyObject, originalValue, metadata.DefaultValue));
			}
		}

		/// <summary>
		/// Returns true if a property is set, otherwise (including vanilla DP case) returns false.
		/// </summary>
		/// <param name="propertyOwner">The object that may have the property set</param>
		/// <param name="propertyObject">The property to check</param>
		/// <returns>True if the property is set</returns>
		public static bool IsPropertySet(this object propertyOwner, PropertySymbol propertyObject)
		{
			var propertyStorage = GetStorageFromPropertyOwner(propertyOwner);
			if (propertyStorage != null && propertyStorage.IsSet(propertyObject))
				return true;
			if (propertyObject.GetSupportsAttachment(propertyOwner) &&
				AttachedPropertyStorage.Instance.IsAttachedValueSet(propertyObject, propertyOwner))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns only the properties that have been set on the property owner
		/// </summary>
		/// <param name="propertyOwner">The object that has the property set</param>
		/// <returns>IEnumerable collection of KeyValuePairs where the key is the property object and the value is the property value</returns>
		public static IEnumerable<KeyValuePair<PropertySymbol, object>> GetAllSetProperties(this object propertyOwner)
		{
			//Only enumerate valid properties if the instance supports ownership either through attachment or locally
			var symbols = AttachedPropertyStorage.Instance.GetAttachedPropertyValues(propertyOwner);
			// see if property owner can store it themselves
			var propertyStorage = GetStorageFromPropertyOwner(propertyOwner);
			// Local values win when a symbol is present in both stores; it is returned only once.
			HashSet<PropertySymbol> symbolsReturned = null;
			if(propertyStorage != null)
			{
				symbolsReturned = new HashSet<PropertySymbol>();
				// Save memory by not copying the dictionary when enumerating, but returning items as needed.
				// If this object has custom storage then enumerate that.
				foreach (var kvp in propertyStorage.AllSetPropertyValues)
				{
					symbolsReturned.Add(kvp.Key);
					yield return kvp;
				}
			}

			//We can't enumerate twice, so instead we need to go linear through the enumerable to
			//ignore symbols already returned
			foreach (var kvp in symbols)
			{
				//Ignore any symbol that has been returned already by the above enumerable
				if (symbolsReturned != null && symbolsReturned.Contains(kvp.Key))
					continue;
				// If this object supports ownership through attachment then enumerate that.
				yield return kvp;
			}
		}

		/// <summary>
		/// Returns all properties that belong to a property owner
		/// </summary>
		/// <param name="propertyOwner">The object that owns the properties.</param>
		/// <returns>IEnumerable collection of KeyValuePairs where the key is the property object and the value is the property value.</returns>
		public static IEnumerable<KeyValuePair<PropertySymbol, object>> GetAllProperties(this object propertyOwner)
		{
			//Only enumerate valid properties if the instance supports ownership either through attachment or locally
			var symbols = AttachedPropertyStorage.Instance.GetAttachedPropertyValues(propertyOwner);
			// see if property owner can store it themselves
			var propertyStorage = GetStorageFromPropertyOwner(propertyOwner);
			HashSet<PropertySymbol> symbolsReturned = null;
			if (propertyStorage != null)
			{
				symbolsReturned = new HashSet<PropertySymbol>();
				// Save memory by not copying the dictionary when enumerating, but returning items as needed.
				// If this object has custom storage then enumerate that.
				foreach (var kvp in propertyStorage.AllPropertyValues)
				{
					symbolsReturned.Add(kvp.Key);
					yield return kvp;
				}
			}

			//We can't enumerate twice, so instead we need to go linear through the enumerable to
			//ignore symbols already returned
			foreach (var kvp in symbols)
			{
				//Ignore any symbol that has been returned already by the above enumerable
				if (symbolsReturned != null && symbolsReturned.Contains(kvp.Key))
					continue;
				// If this object supports ownership through attachment then enumerate that.
				yield return kvp;
			}
		}
	}
}

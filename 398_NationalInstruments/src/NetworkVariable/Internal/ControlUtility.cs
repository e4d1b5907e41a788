/*
 * Helpers for a dictionary-backed property store in which a value equal to its reset value is kept
 * absent rather than stored.
 */
using System.Collections;

namespace NationalInstruments.NetworkVariable.Internal
{
	internal static class ControlUtility
	{
		public static TValue GetProperty<TValue>(System.Collections.IDictionary state, string propertyKey, TValue defaultValue)
		{
			TValue value = defaultValue;
			object storedValue = state[propertyKey];
			if (storedValue != null)
			{
				// A stored value of a different type throws InvalidCastException here.
				value = (TValue)storedValue;
			}
			return value;
		}

		private static void AssignValue<TDataType>(IDictionary idict, string propertyKey, TDataType value)
		{
			idict[propertyKey] = value;
		}

		public static void SetProperty<TValue>(System.Collections.IDictionary state, string propertyKey, TValue value, TValue resetValue)
		{
			// object.Equals also matches two nulls. Example: SetProperty(state, "Rate", 10, 10)
			// removes "Rate", and GetProperty with default 10 then returns 10.
			if (object.Equals(value, resetValue))
			{
				ResetProperty(state, propertyKey);
			}
			else
			{
				AssignValue(state, propertyKey, value);
			}
		}
		public static void ResetProperty(System.Collections.IDictionary state, string propertyKey)
		{
			state.Remove(propertyKey);
		}
	}
}

using System;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>
	/// Callers build key paths by joining property names with ".". The DMM capability code reads
	/// through TryGetValueForKeyOrDefault and GetArrayLength, so a missing key yields the supplied
	/// default instead of the exception GetValueForKey raises.
	/// </summary>
	internal interface IJsonParser
	{
		/// <summary>
		/// Determines whether a key path is valid.
		/// </summary>
		/// <param name="keyPath">Key path to check in the json string.</param>
		/// <returns>True if key is valid and false otherwise.</returns>
		bool IsKeyPathValid(String keyPath);

		/// <summary>
		/// Gets the value for the key given. If that key is not present then an exception is thrown.
		/// </summary>
		/// <typeparam name="T">Type of value for the corresponding key.</typeparam>
		/// <param name="keyPath">Key path to get the value corresponding to it.</param>
		/// <returns>Value of type T corresponding to the key.</returns>
		T GetValueForKey<T>(string keyPath);

		/// <summary>
		///  Gets the value for the key given. If that key is not present then it return default value.
		/// </summary>
		/// <typeparam name="T">Type of value for the corresponding key.</typeparam>
		/// <param name="keyPath">Key path to get the value corresponding to it.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>Value of type T corresponding to the key.</returns>
		T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue);

		/// <summary>
		///  Gets the length of array corresponding to the keyPath.
		/// </summary>
		/// <param name="arrayPath">Key path to get.</param>
		/// <returns>Length of array corresponding to the key in int.</returns>
		int GetArrayLength(string arrayPath);

		/// <summary>
		/// Method to check if object referenced by key is empty.
		/// </summary>
		/// <remarks>If a key is present then this method will only check that object referenced is non-null.</remarks>
		/// <param name="keyPath">KeyPath to look into.</param>
		/// <returns>True if object referenced is empty/null.</returns>
		bool IsObjectEmpty(string keyPath);
	}
}

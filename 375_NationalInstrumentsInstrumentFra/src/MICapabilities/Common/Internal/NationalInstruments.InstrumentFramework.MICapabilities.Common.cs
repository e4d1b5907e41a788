namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>Specifies when an open session may be closed automatically.</summary>
	internal enum AutoCloseBehavior
	{
		/// <summary>No behavior is specified.</summary>
		None = 0,

		/// <summary>The session is never closed automatically.</summary>
		Never = 1,

		/// <summary>The session may be closed from the same process.</summary>
		FromSameProcess = 2,

		/// <summary>The session may be closed from any process.</summary>
		FromAnyProcess = 3,
	}

	/// <summary>Defines error codes returned by the capabilities provider.</summary>
	internal static class CapabilitiesProviderErrorCodes
	{
		/// <summary>Defines the error code for a full memory condition.</summary>
		public const int CapabilitiesProviderMemroyFullError = -52000;

		/// <summary>Defines the error code for an invalid parameter.</summary>
		public const int CapabilitiesProviderInvalidParameterError = -52005;
	}

	/// <summary>Defines access to values in a JSON capabilities document.</summary>
	internal interface IJsonParser
	{
		/// <summary>Determines whether the specified key path exists.</summary>
		/// <param name="keyPath">The key path.</param>
		/// <returns>True if the key path is valid; otherwise false.</returns>
		bool IsKeyPathValid (string keyPath);

		/// <summary>Gets the value for the specified key path.</summary>
		/// <typeparam name="T">The value type.</typeparam>
		/// <param name="keyPath">The key path.</param>
		/// <returns>The value found at the key path.</returns>
		T GetValueForKey<T> (string keyPath);

		/// <summary>Gets the value for the specified key path, or the default value.</summary>
		/// <typeparam name="T">The value type.</typeparam>
		/// <param name="keyPath">The key path.</param>
		/// <param name="defaultValue">The value returned when none is found.</param>
		/// <returns>The value found at the key path or the default value.</returns>
		T TryGetValueForKeyOrDefault<T> (string keyPath, T defaultValue);

		/// <summary>Gets the length of the array at the specified path.</summary>
		/// <param name="arrayPath">The array path.</param>
		/// <returns>The number of elements in the array.</returns>
		int GetArrayLength (string arrayPath);

		/// <summary>Determines whether the object at the specified key path is empty.</summary>
		/// <param name="keyPath">The key path.</param>
		/// <returns>True if the object is empty; otherwise false.</returns>
		bool IsObjectEmpty (string keyPath);
	}

	/// <summary>Specifies the priority of a session.</summary>
	internal enum SessionPriority
	{
		/// <summary>The priority is not defined.</summary>
		Undefined = -1,

		/// <summary>High priority.</summary>
		HighPriority = 0,

		/// <summary>Low priority.</summary>
		LowPriority = 1,
	}
}

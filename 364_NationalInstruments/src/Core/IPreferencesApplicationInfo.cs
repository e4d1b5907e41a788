using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides information about the application that owns the preferences.
	/// </summary>
	public interface IPreferencesApplicationInfo
	{
		/// <summary>
		/// Gets the name of the application.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the version of the application.
		/// </summary>
		Version Version { get; }
	}
}

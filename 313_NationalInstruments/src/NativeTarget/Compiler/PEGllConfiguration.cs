namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// Configuration overrides for building a dynamically-loaded library (GLL).
	/// </summary>
	public class PEGllConfiguration : LeifConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PEGllConfiguration"/> class.
		/// </summary>
		/// <param name="isPlugin">If set to <c>true</c> the built GLL will be emitted as a plugin; otherwise 
		/// plugin information will removed from the built GLL.</param>
		public PEGllConfiguration(bool isPlugin)
		{
			// When false, plugin information is removed from the built GLL.
			IsPlugin = isPlugin;
		}

		/// <summary>
		/// Denotes if the built GLL will be emitted as a plugin.
		/// </summary>
		public bool IsPlugin { get; }
	}
}

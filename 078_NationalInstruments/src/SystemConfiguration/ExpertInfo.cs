namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// This class provides information about the Expert.
	/// </summary>
	public sealed class ExpertInfo
	{
		/// <summary>
		/// Values are stored as copied strings, so they do not track later changes in the service.
		/// </summary>
		internal ExpertInfo(string expertName, string displayName, string version)
		{
			this.ProgrammaticName = expertName;
			this.DisplayName = displayName;
			this.Version = version;
		}

		/// <summary>
		/// Gets the Expert's programmatic name.
		/// </summary>
		public string ProgrammaticName { get; private set; }

		/// <summary>
		/// Gets the Expert's display name.
		/// </summary>
		public string DisplayName { get; private set; }

		/// <summary>
		/// Gets the applicable resource's version.
		/// </summary>
		public string Version { get; private set; }
	}
}

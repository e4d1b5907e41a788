namespace NationalInstruments.Internal
{
	/// <summary>
	/// Class containing important assembly constants, like version and date.
	/// </summary>
	internal class LansaRel
	{
		/// <summary>
		/// Assembly version.
		/// </summary>
		public const string Version = "9.0.0.0";

		/// <summary>
		/// Semantic-readable file version number.
		/// </summary>
		public const string ReadableFileVersion = "9.11.0f353";

		/// <summary>
		/// Internal file version number.
		/// </summary>
		public const string FileVersion = "9.11.0.49505";

		/// <summary>
		/// Productization version.
		/// </summary>
		public const string ProductVersion = "2024 Q1";

		/// <summary>
		/// Year when the file was built.
		/// </summary>
		public const int FileBuildYear = 2024;
	}
}

namespace NationalInstruments.MeasurementStudio.Tools.Gpib
{
	/// <summary>
	/// Global configuration settings and utility function.
	/// </summary>
	sealed class Config
	{
		// Ensure no instances can be made of this class
		private Config()
		{
		}

		/// <summary>
		/// The assembly name.
		/// </summary>
		public const string Assembly = "NationalInstruments.BRAROLIN";

		/// <summary>
		/// The expression format.
		/// </summary>
		public const string ExpFormat = "\"{0}\"";
	}
}

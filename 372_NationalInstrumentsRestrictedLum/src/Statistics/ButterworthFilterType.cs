namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
	/// <summary>
	/// The kind of Butterworth filter.
	/// </summary>
	public enum ButterworthFilterType
	{
		/// <summary>
		/// Low pass filter.
		/// </summary>
		LowPass = 0,

		/// <summary>
		/// High pass filter.
		/// </summary>
		HighPass = 1,
	}
}

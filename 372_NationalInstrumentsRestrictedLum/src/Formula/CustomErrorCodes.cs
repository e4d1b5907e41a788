namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
	/// <summary>
	/// Class defining some error codes have extra information beyond the syntax error code.
	/// </summary>
	internal static class CustomErrorCodes
	{
		/// <summary>
		/// Reference with unsupported datatype is used in the formula.
		/// </summary>
		public const int UnsupportedConsumerDataType = 200;

		/// <summary>
		/// Influent Source of a calculated channel is referenced with an invalid source which does not match the factory naming style.
		///  Eg IJ::Acq1/IJ::ch0; User references must used user aliases, eg [Acq1,ch1].
		/// </summary>
		public const int InvalidConsumerSource = 201;

		/// <summary>
		/// The referenced consumer source is disabled.
		/// </summary>
		public const int DisabledConsumerSource = 202;

		/// <summary>
		/// The referenced consumer source doesn't exist.
		/// </summary>
		public const int UnknownConsumerSource = 204;

		/// <summary>
		/// Referenced consumer is not currently available in the associated target.
		/// </summary>
		public const int UnavailableConsumerSource = 205;

		/// <summary>
		/// Custom error code for when a formula references it's own producer (a cyclic reference).
		/// </summary>
		public const int CyclicReference = 206;
	}
}

namespace NationalInstruments.Restricted.Pxi.Platform.Conversion
{
	/// <summary>
	/// Message Ids for the PXI conversion messages.
	/// </summary>
	internal static class PxiConversionMessageId
	{
		/// <summary>
		/// Constant for message id: PxiTargetNotSupported
		/// </summary>
		public const string PxiTargetNotSupported = "PxiTargetNotSupported";
	}
}

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The current connection state of a wireless adapter.
	/// </summary>
	public enum WlanConnectionStatus : int
	{
		/// <summary>
		/// Not a flags type; exactly one of these states applies at a time.
		/// </summary>
		NotConnected = 0,
		Connected = 1,
		Associating = 2,
		Authenticating = 3,
		ConnectionFailed = 4,
		AuthenticationFailed = 5,
		Scanning = 6,
	}
}

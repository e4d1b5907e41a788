namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The type of hardware that the adapter is.
	/// </summary>
	public enum AdapterType : uint
	{
		/// <summary>
		/// Values are fixed numbers, so renumbering would change their meaning wherever they are
		/// stored or exchanged.
		/// </summary>
		None = 0,
		Ethernet = 1,
		Wlan = 2,
	}
}

/*
 * Bus kinds numbered from 0 in declaration order, ending at Slsc = 16.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum BusType
	{
		BuiltIn,
		PciPxi,
		Usb,
		Gpib,
		Vxi,
		Serial,
		TcpIp,
		CompactRio,
		Scxi,
		CompactDaq,
		SwitchBlock,
		Scc,
		FireWire,
		/// <summary>
		/// Shares 13 with Accessory, so converting 13 to text may yield either name.
		/// </summary>
		[System.Obsolete("2015-04: FlexAdapter has been renamed to Accessory", false)]
		FlexAdapter = 13,
		Accessory = 13,
		Can,
		SwitchBlockDevice,
		Slsc
	}
}

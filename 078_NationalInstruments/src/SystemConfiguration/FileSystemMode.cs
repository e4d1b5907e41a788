/*
 * File system kinds 0, 1 and 2, then Ubifs at 0x4000 and Ext4 at 0x8000.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum FileSystemMode
	{
		Default = 0,
		Fat = 1,
		Reliance = 2,
		Ubifs = 16384,
		Ext4 = 32768
	}
}

/*
 * MergeItems is 0; the other two are the separate bits 0x100000 and 0x200000.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ImportMode
	{
		MergeItems = 0,
		DeleteConfigFirst = 0x100000,
		PreserveConflictItems = 0x200000
	}
}

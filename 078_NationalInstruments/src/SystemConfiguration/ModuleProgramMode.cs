/*
 * Program modes as bits 1, 2 and 4, with None at 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ModuleProgramMode
	{
		None = 0,
		RealtimeCpu = 1,
		RealtimeScan = 2,
		LabVIEWFpga = 4
	}
}

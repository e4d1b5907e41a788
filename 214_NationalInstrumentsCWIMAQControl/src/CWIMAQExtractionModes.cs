/*
 * Names two extraction modes, valued 0 for normal and 1 for uniform regions.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQExtractionModes
	{
		cwimaqExtractionModeNormal,
		cwimaqExtractionModeUniformRegions
	}
}

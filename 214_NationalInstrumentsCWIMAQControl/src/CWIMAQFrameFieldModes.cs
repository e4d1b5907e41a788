/*
 * Names two acquisition modes, valued 0 for field mode and 1 for frame mode.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQFrameFieldModes
	{
		cwimaqFieldMode,
		cwimaqFrameMode
	}
}

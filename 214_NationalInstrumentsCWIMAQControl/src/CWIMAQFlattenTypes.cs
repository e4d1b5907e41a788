/*
 * Names two flatten types, valued 0 for image and 1 for image with vision info.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQFlattenTypes
	{
		cwimaqFlattenTypeImage,
		cwimaqFlattenTypeImageAndVisionInfo
	}
}

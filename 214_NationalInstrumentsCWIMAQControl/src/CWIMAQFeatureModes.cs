/*
 * Names feature modes, valued 0 for all, 1 for color and 2 for shape.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQFeatureModes
	{
		cwimaqFeatureAll,
		cwimaqFeatureColorInformation,
		cwimaqFeatureShapeInformation
	}
}

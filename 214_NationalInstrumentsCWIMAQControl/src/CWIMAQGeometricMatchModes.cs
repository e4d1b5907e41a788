/*
 * Lists geometric match modes: values 1, 2 and 4 each occupy a separate bit, and shift invariance
 * is 0.
 */
namespace NationalInstruments.CWIMAQControls
{

    public enum CWIMAQGeometricMatchModes
    {

        cwimaqGeometricMatchShiftInvariant = 0,

        cwimaqGeometricMatchRotationInvariant = 1,

        cwimaqGeometricMatchScaleInvariant = 2,

        cwimaqGeometricMatchOcclusionInvariant = 4,
    }
}

/*
 * Lists the kinds of geometric feature that a report item's Type property can hold.
 */
namespace NationalInstruments.CWIMAQControls
{

    public enum CWIMAQGeometricFeatureTypes
    {

        /// <summary>
        /// Zero is the not-found kind, so a default-initialized value reads as not found.
        /// </summary>
        cwimaqNotFoundFeature = 0,

        cwimaqCircleFeature = 1,

        cwimaqEllipseFeature = 2,

        cwimaqConstCurveFeature = 3,

        cwimaqRectangleFeature = 4,

        cwimaqLegFeature = 5,

        cwimaqCornerFeature = 6,

        cwimaqParallelLinePairFeature = 7,

        cwimaqPairOfParallelLinePairsFeature = 8,

        cwimaqLineFeature = 9,

        cwimaqClosedCurveFeature = 10,
    }
}

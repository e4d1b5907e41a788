/*
 * Lists the gray-level edge detection methods as consecutive values 0 to 5.
 */
namespace NationalInstruments.CWIMAQControls
{

    public enum CWIMAQGrayEdgeMethods
    {

        cwimaqGrayEdgeDiffer = 0,

        cwimaqGrayEdgeGradient = 1,

        cwimaqGrayEdgePrewitt = 2,

        cwimaqGrayEdgeRoberts = 3,

        cwimaqGrayEdgeSigma = 4,

        cwimaqGrayEdgeSobel = 5,
    }
}

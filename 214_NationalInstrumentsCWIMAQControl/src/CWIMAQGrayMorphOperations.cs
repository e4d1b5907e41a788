/*
 * Lists gray-level morphology operations with fixed numeric codes.
 */
namespace NationalInstruments.CWIMAQControls
{

    public enum CWIMAQGrayMorphOperations
    {

        cwimaqGrayMorphAutoMedian = 0,

        cwimaqGrayMorphClose = 1,

        cwimaqGrayMorphDilate = 2,

        cwimaqGrayMorphErode = 3,

        /// <summary>
        /// Codes jump from 3 to 8, so they can't serve as contiguous array indexes.
        /// </summary>
        cwimaqGrayMorphOpen = 8,

        cwimaqGrayMorphPClose = 9,

        cwimaqGrayMorphPOpen = 10,
    }
}

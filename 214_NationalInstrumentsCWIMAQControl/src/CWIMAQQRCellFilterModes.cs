/*
 * Cell filter codes for QR reading: AutoDetect is -2, the averaging and median modes use 0 to 6
 * with Median at 1, and All is 8.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Windows.Forms;

    public enum CWIMAQQRCellFilterModes
    {
        cwimaqQRCellFilterModeAutoDetect = -2,
        cwimaqQRCellFilterModeAverage = 0,
        cwimaqQRCellFilterModeCentralAverage = 2,
        cwimaqQRCellFilterModeHighAverage = 3,
        cwimaqQRCellFilterModeLowAverage = 4,
        cwimaqQRCellFilterModeMedian = 1,
        cwimaqQRCellFilterModeVeryHighAverage = 5,
        cwimaqQRCellFilterModeVeryLowAverage = 6,
        /// <summary>
        /// There is no Flags attribute, and OR-ing 0 through 6 gives 7, which is undefined, so All
        /// is its own code and not a combination.
        /// </summary>
        cwimaqQRCellFilterModeAll = 8
    }
}

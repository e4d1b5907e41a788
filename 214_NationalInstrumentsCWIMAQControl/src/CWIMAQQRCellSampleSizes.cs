/*
 * Each value equals the side of the square sample, so 3x3 is 3; AutoDetect is -2, and 0, the
 * default value, names no member.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Windows.Forms;

    public enum CWIMAQQRCellSampleSizes
    {
        cwimaqQRCellSampleSizeAutoDetect = -2,
        cwimaqQRCellSampleSize1x1 = 1,
        cwimaqQRCellSampleSize2x2 = 2,
        cwimaqQRCellSampleSize3x3 = 3,
        cwimaqQRCellSampleSize4x4 = 4,
        cwimaqQRCellSampleSize5x5 = 5,
        cwimaqQRCellSampleSize6x6 = 6,
        cwimaqQRCellSampleSize7x7 = 7
    }
}

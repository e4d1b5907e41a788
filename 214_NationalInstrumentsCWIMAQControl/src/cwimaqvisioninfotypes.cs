/*
 * These are bit values for kinds of vision information, with each named value from 1 to 64 being a
 * single bit. For example, Calibration together with Overlay gives 3, and All, at -1, sets every
 * bit.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQVisionInfoTypes
    {
        cwimaqVisionInfoNone = 0,
        cwimaqVisionInfoCalibration = 1,
        cwimaqVisionInfoOverlay = 2,
        cwimaqVisionInfoGrayscaleTemplate = 4,
        cwimaqVisionInfoColorTemplate = 8,
        cwimaqVisionInfoGeometricTemplate = 16,
        cwimaqVisionInfoCustomData = 32,
        cwimaqVisionInfoGoldenTemplate = 64,
        cwimaqVisionInfoAll = -1
    }
}

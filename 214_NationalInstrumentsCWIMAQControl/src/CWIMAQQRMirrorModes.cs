/*
 * Mirror codes: Normal is 0 and the default, Mirrored is 1, and AutoDetect is -2.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Windows.Forms;

    public enum CWIMAQQRMirrorModes
    {
        cwimaqQRMirrorModeAutoDetect = -2,
        cwimaqQRMirrorModeMirrored = 1,
        cwimaqQRMirrorModeNormal = 0
    }
}

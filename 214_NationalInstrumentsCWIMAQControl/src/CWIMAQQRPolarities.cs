/*
 * BlackOnWhite is 0 and the default; AutoDetect is -2.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQQRPolarities
    {
        cwimaqQRPolarityAutoDetect = -2,
        cwimaqQRPolarityBlackOnWhite = 0,
        cwimaqQRPolarityWhiteOnBlack = 1
    }
}

/*
 * Here AutoDetect is 0 and therefore the default, unlike the other QR enums, which use -2 for it.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQQRModelTypes
    {
        cwimaqQRModelTypeAutoDetect = 0,
        cwimaqQRModelTypeMicro = 1,
        cwimaqQRModelTypeModel1 = 2,
        cwimaqQRModelTypeModel2 = 3
    }
}

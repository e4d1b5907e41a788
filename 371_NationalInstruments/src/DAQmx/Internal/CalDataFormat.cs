/*
 * Names the numeric storage formats for calibration data, coded consecutively from U8 (0x3969)
 * through F32 (0x396f).
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalDataFormat
    {
        U8 = 0x3969,
        U16 = 0x396a,
        I16 = 0x396b,
        U24 = 0x396c,
        U32 = 0x396d,
        I32 = 0x396e,
        F32 = 0x396f
    }
}

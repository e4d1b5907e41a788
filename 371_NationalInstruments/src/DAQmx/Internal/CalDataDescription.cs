/*
 * Names the kinds of calibration data, such as scalers, readings, constants and reference context;
 * the codes skip from 0x3994 to 0x3997, so the values in between match no member.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalDataDescription
    {
        OffsetScaler = 0x398f,
        GainScaler = 0x3990,
        FullScaleReading = 0x3991,
        ZeroScaleReading = 0x3992,
        GainConstant = 0x3993,
        IdealGainContant = 0x3994,
        IdealOffsetContant = 0x3997,
        ExtCalDataPoints = 0x399b,
        ReferenceContext = 0x39dc
    }
}

/*
 * Which point of a two-point scale is meant; Invalid is first, so it is the default zero.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    public enum TwoPointScalePointNumber
    {
        Invalid,
        First,
        Second
    }
}

/*
 * Six RIS method codes whose values do not follow declaration order. A zero value names no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HsdRISMethod1
    {
        ExactNumberOfAverages = 10057,
        MinimumNumberOfAverages = 10076,
        AllowIncomplete = 12468,
        Interpolate = 12469,
        CubicSpline = 10478,
        LimitedBinWidth = 10479,
    }
}

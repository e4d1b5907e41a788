/*
 * Lists six convert timebase sources, two tied to other timebases and four at fixed frequencies.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum MIOAIConvertTbSrc
    {
        SameAsSampleTimebase = 10284,
        SameAsMasterTimebase = 10282,
        Timebase100MHz = 15857,
        Timebase80MHz = 14636,
        Timebase20MHz = 12537,
        Timebase8MHz = 16023
    }
}

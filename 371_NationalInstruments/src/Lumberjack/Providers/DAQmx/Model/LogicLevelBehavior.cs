/*
 * None is 0 and PullUp5Volts is 1, so default(T) is None.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum LogicLevelBehavior
    {
        None = 0,
        PullUp5Volts = 1,
    }
}

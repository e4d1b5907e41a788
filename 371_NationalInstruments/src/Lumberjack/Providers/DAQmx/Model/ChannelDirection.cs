/*
 * Input is 0 and Output is 1, so default(T) is Input.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum ChannelDirection
    {
        Input = 0,
        Output = 1,
    }
}

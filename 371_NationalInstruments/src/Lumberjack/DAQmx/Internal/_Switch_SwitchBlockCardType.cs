/*
 * Four consecutive switch block card type codes. Undefined is 15915, not zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum _Switch_SwitchBlockCardType
    {
        Undefined = 15915,
        A = 15916,
        B = 15917,
        C = 15918,
    }
}

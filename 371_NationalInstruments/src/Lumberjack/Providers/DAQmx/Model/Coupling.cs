/*
 * AC is 0 and DC is 1, unlike the five-digit codes in Coupling3. default(T) is AC.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum Coupling
    {
        AC = 0,
        DC = 1,
    }
}

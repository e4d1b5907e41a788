/*
 * Declares a hook that receives a DFIR root and its minimum clock frequency in hertz.
 */
using NationalInstruments.Dfir;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectMinimumClock
    {
        void ReflectMinimumClock(DfirRoot dfirRoot, int minimumClockFrequencyHertz);
    }
}

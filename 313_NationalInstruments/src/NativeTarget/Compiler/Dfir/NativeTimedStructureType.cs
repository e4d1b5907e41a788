using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Native time loop structure type supported by the native target
    /// </summary>
    public enum NativeTimedStructureType : uint
    {
        /// <summary>
        /// Native Timed loop structure with no subframes.
        /// </summary>
        TimedLoopNoFrames = 0,

        /// <summary>
        /// Native Timed Loop structure with frames.
        /// </summary>
        TimedLoop = 1,

        /// <summary>
        /// Native Timed Sequence.
        /// </summary>
        TimedSequence = 2,
    }
}

using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Specifies the waveform that the signal generator creates.
    /// </summary>
    public enum BasicFunctionGeneratorSignal
    {
        /// <summary>
        /// Generates a sine wave.
        /// </summary>
        Sine = 0,

        /// <summary>
        /// Generates a triangle wave.
        /// </summary>
        Triangle = 1,

        /// <summary>
        /// Generates a square wave.
        /// </summary>
        Square = 2,

        /// <summary>
        /// Generates a sawtooth wave.
        /// </summary>
        Sawtooth = 3
    };
}

/*
 * Exception type for the DSP diagram compiler that carries only a message, plus a null guard that
 * throws it.
 */
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    [Serializable]
    public class DspDiagramCompilerException : Exception
    {
        public DspDiagramCompilerException(string message) : base(message) { }

        /// <summary>
        /// Returns without effect for any non-null value; otherwise details becomes the exception's
        /// message.
        /// </summary>
        public static void ThrowIfNull(object thingToTest, string details)
        {
            if (thingToTest == null)
            {
                throw new DspDiagramCompilerException(details);
            }
        }
    }
}

using System;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Enum for the levels of error checking available inside of JS Method bodies.
    /// </summary>
    public enum JSMethodErrorCheckingLevel
    {
        /// <summary>
        /// Error checking on all inputs
        /// </summary>
        Default = 0,

        /// <summary>
        /// No error checking on inputs other than required preconditions to avoid infinite loops
        /// </summary>
        Disabled = 1
    }
}

using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Modifies <see cref="WiringHelpers.GetUltimateSourceTerminal"/> and <see cref="WiringHelpers.GetUltimateSinkTerminals"/> behavior.
    /// These options are intended for internal use only. Use with caution.
    /// </summary>
    [Obsolete("Use WiringHelpers.GetUltimateSourceTerminal(this Terminal sinkTerminal, SourceTerminalTraversal sourceTerminalTraversal) instead.")]
    [Flags]
    public enum GetUltimateSourceTerminalOptions
    {
        /// <summary>
        /// No options specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// Continue past coercion nodes through to their source.
        /// </summary>
        ContinuePastCoercionNodes = 0x1
    }
}

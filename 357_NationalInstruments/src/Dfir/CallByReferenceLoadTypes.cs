using System;


namespace NationalInstruments.Dfir
{
    /// <summary>
    /// CallByReference load type.
    /// </summary>
    [Flags]
    public enum CallByReferenceLoadTypes
    {
        /// <summary>
        /// None at all.
        /// </summary>
        None = 0,

        /// <summary>
        /// Reload function for each invocation.
        /// </summary>
        ReloadForEachCall = 1,

        /// <summary>
        /// Load function once, and retain--for lifetime of process.
        /// </summary>
        LoadAndRetain = 2
    }
}

using System;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// How a value written through a numeric pointer proxy's range-aware setter tells of its change.
    /// </summary>
    [Flags]
    public enum ValueChangedFlags
    {
        /// <summary>
        /// The value is written as the pointer's local value.
        /// </summary>
        None = 0,

        /// <summary>
        /// The value is written as the pointer's current value, so that it is not echoed back to the caller that wrote it.
        /// </summary>
        SkipValueChangedOnClient = 1,
    }
}

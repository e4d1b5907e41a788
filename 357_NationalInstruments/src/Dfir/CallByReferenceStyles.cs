using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Lists the call by reference node styles to use.
    /// </summary>
    [Flags]
    public enum CallByReferenceStyles
    {
        /// <summary>
        /// Do neither style.
        /// </summary>
        None = 0,

        /// <summary>
        /// The Fork node style.
        /// </summary>
        ForkNode = 1,

        /// <summary>
        /// The Join node style.
        /// </summary>
        JoinNode = 2
    }
}

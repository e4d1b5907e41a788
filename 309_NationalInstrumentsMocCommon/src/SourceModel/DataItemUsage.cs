using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The ways a data item is used.
    /// </summary>
    [Flags]
    public enum DataItemUsage
    {
        /// <summary>
        /// Flags: combine with bitwise OR, so Call | Binding is 3; None must stay 0.
        /// </summary>
        None = 0,
        Call = 1,
        Binding = 2,
    }
}

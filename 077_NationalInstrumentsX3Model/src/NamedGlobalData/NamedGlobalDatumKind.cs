using NationalInstruments.Core;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    /// <summary>
    /// Enumeration of the kinds of named global data available.
    /// </summary>
    public enum NamedGlobalDatumKind
    {
        /// <summary>
        /// Variables that can be read/written at anytime on the block diagram.
        /// </summary>
        Variable = 0,

        /// <summary>
        /// Constants that are initialized to a given value and read at anytime on the block diagram.
        /// </summary>
        Constant = 1
    }
}

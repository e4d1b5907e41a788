using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Indicate if an overload node has overloads or not, or whether this is not known.
    /// </summary>
    internal enum NodeHasOverloadsResult
    {
        /// <summary>
        /// We don't know if the node has overloads or not.
        /// </summary>
        DoNotKnow = 0,

        /// <summary>
        /// The overload node has no overload.
        /// </summary>
        No = 1,

        /// <summary>
        /// The overload node has overloads.
        /// </summary>
        Yes = 2
    }
}

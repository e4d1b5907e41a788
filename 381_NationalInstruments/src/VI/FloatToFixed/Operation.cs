using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Describes whether the operation should add or remove
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Add operation to underlying collection
        /// </summary>
        Add,

        /// <summary>
        /// Remove operation to underlying collection
        /// </summary>
        Remove
    }
}

using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.CommonModel
{
    /// <summary>
    ///  Represents the accumulator mode of the Accumulator node.
    /// </summary>
    public enum AccumulatorMode
    {
        /// <summary>
        /// Add values to accumulator.
        /// </summary>
        Add = 0,

        /// <summary>
        /// Subtract values from accumulator.
        /// </summary>
        Subtract = 1
    }
}

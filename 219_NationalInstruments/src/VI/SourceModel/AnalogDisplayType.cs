using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines how the gauge will show the pointer to a value
    /// </summary>
    public enum AnalogDisplayType
    {
        /// <summary>
        /// A triangle needle from the base to a point
        /// </summary>
        Needle,
        /// <summary>
        /// A Filled Box from the base to a point
        /// </summary>
        Fill,
        /// <summary>
        /// A Line from the base to a point
        /// </summary>
        Line,
    }
}

using NationalInstruments.Core;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Defines the various variants possible for a block.
    /// </summary>
    public enum BlockVariant
    {
        /// <summary>
        /// The default variant.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Case Structure With Selector
        /// </summary>
        CaseSelector = 1,

        /// <summary>
        /// Loop Condition Terminal
        /// </summary>
        LoopCondition = 2,

        /// <summary>
        /// Wait Item
        /// </summary>
        Wait = 3,

        /// <summary>
        /// HW Manual Input
        /// </summary>
        HWPageManualInput = 4,

        /// <summary>
        /// HW Manual Output
        /// </summary>
        HWPageManualOutput = 5,

        /// <summary>
        /// Datalogger
        /// </summary>
        Datalogger = 6
    }
}

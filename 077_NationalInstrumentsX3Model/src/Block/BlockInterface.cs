using System;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Enum showing the type of interface associated with a block.
    /// </summary>
    public enum BlockInterface
    {
        /// <summary>
        /// No interface has been specified.
        /// </summary>
        None,

        /// <summary>
        /// Measure interface.
        /// </summary>
        Measure,

        /// <summary>
        /// Multimeasure interface.
        /// </summary>
        MultiMeasure,

        /// <summary>
        /// Multimeasure slice interface.
        /// </summary>
        MultiMeasureSlice,

        /// <summary>
        /// Selection interface.
        /// </summary>
        Selector,

        /// <summary>
        /// Numeric comparison interface.
        /// </summary>
        Compare,

        /// <summary>
        /// Numeric change interface.
        /// </summary>
        Change,

        /// <summary>
        /// Calibrate interface.
        /// </summary>
        Calibrate,

        /// <summary>
        /// Calibration Entry Panel Update interface
        /// </summary>
        Update,

        /// <summary>
        /// Custom interface (written new: the mode selector and the long display name read it; a block's file may name it)
        /// </summary>
        Custom
    }
}

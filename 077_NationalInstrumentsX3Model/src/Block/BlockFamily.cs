using System;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    ///  Categories of blocks which can go in the palette.
    /// </summary>
    public enum BlockFamily
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Category for action blocks.
        /// </summary>
        Action = 1,   
        
        /// <summary>
        /// Category for sensor blocks.
        /// </summary>
        Sensor = 2,

        /// <summary>
        /// Category for flow control blocks.
        /// </summary>
        FlowControl = 3, 

        /// <summary>
        /// Category for data operations blocks.
        /// </summary>
        DataOperations = 4,

        /// <summary>
        /// Category for advanced blocks.
        /// </summary>
        Advanced = 5,

        /// <summary>
        /// Items that go in the palette, not in one of the other palettes
        /// </summary>
        Common = 6,

        /// <summary>
        /// category for project-specific components
        /// </summary>
        My = 7,

        /// <summary>
        /// Category for behavior blocks.
        /// </summary>
        Behavior = 8,
    }
}

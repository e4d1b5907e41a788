using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// StartProgram request class.
    /// </summary>
    public class StartProgramRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Gets or sets the offsets of the blocks to start.
        /// </summary>
        public List<Int32> StartBlockOffsets { get; set; }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Message that contains hardware,mode,dataset entry from brick
    /// </summary>
    public class DetectedHardwareResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets the port ID.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public string PortID{get;set;}
        /// <summary>
        /// Gets or sets the hardware ID.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public string HardwareID{get;set;}
        /// <summary>
        /// Gets or sets the mode ID.
        /// </summary>
        public SByte ModeID{get;set;}
        /// <summary>
        /// Gets or sets the index of the data set.
        /// </summary>
        public byte DataSetIndex{get;set;}
    }
}

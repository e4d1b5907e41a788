using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// AddRemovePortHardwareRequest message class
    /// </summary>
    public class AddRemovePortHardwareRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the port ID.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public String PortID { get; set; }
        /// <summary>
        /// Gets or sets the input hardware.
        /// </summary>
        public String InputHardware { get; set; }
        /// <summary>
        /// Gets or sets the add hardware flag.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        public bool AddHardwareFlag { get; set; }
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        public SByte Mode { get; set; }
        /// <summary>
        /// Gets or sets the index of the data set.
        /// </summary>
        public byte DatasetIndex { get; set; }
    }
}

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Wizard Data.
    /// </summary>
    [ClassID(ClassID.WizardData)]
    public class WizardData : Part
    {
        /// <summary>
        /// Gets or sets the Wizard ID.
        /// </summary>
        [HeapTagName(HeapTagName.WizID)]
        [TagDataType(TagDataType.Int32)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Wizard Version.
        /// </summary>
        [HeapTagName(HeapTagName.WizVersion)]
        [TagDataType(TagDataType.Int32)]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the Data ID.
        /// </summary>
        [HeapTagName(HeapTagName.WizDataID)]
        [TagDataType(TagDataType.Int32)]
        public int DataId { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        [HeapTagName(HeapTagName.WizDataH)]
        [TagDataType(TagDataType.String)]
        public string Data { get; set; }
    }
}

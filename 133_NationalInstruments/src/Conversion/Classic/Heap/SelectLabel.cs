using System;

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Select item label.
    /// </summary>
    [ClassID(ClassID.SelectLabel)]
    public class SelectLabel : Label
    {
        /// <summary>
        /// The number of items visible in select.
        /// </summary>
        [HeapTagName(HeapTagName.NVisItems)]
        [TagDataType(TagDataType.Int32)]
        public int NVisItems { get; set; }

        /// <summary>
        /// The width of the select. In pixels.
        /// </summary>
        [HeapTagName(HeapTagName.Width)]
        [TagDataType(TagDataType.Int32)]
        public int Width { get; set; }
    }
}

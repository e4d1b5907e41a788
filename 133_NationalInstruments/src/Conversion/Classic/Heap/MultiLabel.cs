using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    ///  Corresponds to the type heapMultiLabel
    /// </summary>
    [ClassID(ClassID.MultiLabel)]
    public class MultiLabel : Label
    {
        /// <summary>
        /// Gets or sets the Index property.
        /// </summary>
        [HeapTagName(HeapTagName.Index)]
        [TagDataType(TagDataType.Int32)]
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the Buffer property.
        /// </summary>
        [HeapTagName(HeapTagName.Buffer)]
        [TagDataType(TagDataType.CompactPascalString)]
        public List<string> Buffer { get; set; }

        /// <summary>
        /// Gets or sets the LockedInCenter property.
        /// </summary>
        public bool LockedInCenter { get => GetFlag(BasicObjectFlag.NoSelectMask); set => SetFlag(BasicObjectFlag.NoSelectMask, value); }
    }
}

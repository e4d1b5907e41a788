using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Corresponds to the class heapNumLabel
    /// </summary>
    [ClassID(ClassID.NumericLabel)]
    public class NumericLabel : Label
    {
        /// <summary>
        /// Gets or sets the Format property.
        /// </summary>
        [HeapTagName(HeapTagName.Format)]
        [TagDataType(TagDataType.String)]
        public string Format { get; set; }
        
    }
}

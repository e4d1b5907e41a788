using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Drawing;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XSignal.
    /// </summary>
    [ClassID(ClassID.XSignal)]
    public class XSignal : Signal
    {
        /// <summary>
        /// Gets or sets the data space type index.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        [HeapTagName(HeapTagName.Version)]
        [TagDataType(TagDataType.Int32)]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the XFlags.
        /// </summary>
        [HeapTagName(HeapTagName.XFlags)]
        [TagDataType(TagDataType.Int32)]
        public int Xflags { get; set; }

        /// <summary>
        /// Gets or sets the bounds element.
        /// </summary>
        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }
    }
}

/*
 * Holds one wire joint as read from a classic heap record. Each property pairs a heap tag with the
 * data type it is stored as.
 */
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Joint.
    /// </summary>
    public class Joint
    {
        /// <summary>
        /// JointFlags uses the None tag name, unlike every other property here.
        /// </summary>
        [HeapTagName(HeapTagName.None)]
        [TagDataType(TagDataType.Int16)]
        public short JointFlags { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int16)]
        public short UpStreamJointIndex { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int32)]
        public int Link { get; set; }

        /// <summary>
        /// The stored type combines Int16 with the SearchOperator flag instead of using a plain
        /// Int16, and is read into an array of indexes.
        /// </summary>
        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Int16 | TagDataType.SearchOperator)]
        public short[] NextJointIndexes { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.Point)]
        public Point Point { get; set; }
    }
}

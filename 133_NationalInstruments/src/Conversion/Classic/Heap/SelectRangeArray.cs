/*
 * Models a selected range read from the heap: start and end values, a range type for each end and
 * a diagram index. The generic base holds all the storage, and the Int32 and Int64 subclasses hide
 * Start and End with `new` only so they can carry heap tag attributes of the matching width.
 */
using System;

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

using NationalInstruments.Conversion.Classic.Heap.Interfaces;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The base Start and End have no heap tag attributes, so they are bound to heap tags only
    /// through the subclass properties that hide them.
    /// </summary>
    public abstract class SelectRangeArray<T> where T: struct
    {
        /// <summary>
        /// Enumerates the heap tag names used by this class and its subclasses.
        /// </summary>
        public enum Tags
        {
            /// <summary>
            /// These values are cast to HeapTagName on the subclass Start and End properties, so
            /// renumbering them changes which heap tags those properties read.
            /// </summary>
            Start = 0,
            End = 1,
            StartRangeType = 2,
            EndRangeType = 3,
            DiagramIndex = 4
        }

        public T Start { get; set; }

        public T End { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int8)]
        public SelectRangeType StartRangeType { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Int8)]
        public SelectRangeType EndRangeType { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.Int16)]
        public short DiagramIndex { get; set; }
    }

    public class SelectRangeArrayI32 : SelectRangeArray<Int32>
    {
        /// <summary>
        /// Reads and writes forward to the base storage, so the base and subclass views of Start
        /// never differ.
        /// </summary>
        [HeapTagName((HeapTagName)Tags.Start)]
        [TagDataType(TagDataType.Int32)]
        public new Int32 Start
        {
            get { return base.Start; }
            set { base.Start = value; }
        }

        [HeapTagName((HeapTagName)Tags.End)]
        [TagDataType(TagDataType.Int32)]
        public new int End
        {
            get { return base.End; }
            set { base.End = value; }
        }
    }

    public class SelectRangeArrayI64 : SelectRangeArray<Int64>
    {
        [HeapTagName((HeapTagName)Tags.Start)]
        [TagDataType(TagDataType.Int64)]
        public new Int64 Start
        {
            get { return base.Start; }
            set { base.Start = value; }
        }

        [HeapTagName((HeapTagName)Tags.End)]
        [TagDataType(TagDataType.Int64)]
        public new Int64 End
        {
            get { return base.End; }
            set { base.End = value; }
        }
    }
}

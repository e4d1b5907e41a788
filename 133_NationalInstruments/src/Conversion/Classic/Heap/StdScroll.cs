/*
 * Holds the heap-tag values of a classic scroll display: its dataspace offset and type index, plus
 * the scrollbar's minimum, maximum, increment and visibility value, each read with the data type
 * named on its property. It adds no conversion behavior beyond DataDisplay.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;


namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an hpobj StdScroll.
    /// </summary>
    [ClassID(ClassID.StdScroll)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/StdScroll.cpp#5")]
    public class StdScroll : DataDisplay
    {
        /// <summary>
        /// Tagged IgnoredInt32, so the raw offset is kept only as read.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// ScrollBarMin, ScrollBarMax, ScrollBarIncrement and ScrollBarVis are all read as 64-bit
        /// floats.
        /// </summary>
        [HeapTagName(HeapTagName.ScrollBarMin)]
        [TagDataType(TagDataType.Float64)]
        public double ScrollBarMin { get; set; }

        [HeapTagName(HeapTagName.ScrollBarMax)]
        [TagDataType(TagDataType.Float64)]
        public double ScrollBarMax { get; set; }

        [HeapTagName(HeapTagName.ScrollBarInc)]
        [TagDataType(TagDataType.Float64)]
        public double ScrollBarIncrement { get; set; }

        [HeapTagName(HeapTagName.ScrollBarVis)]
        [TagDataType(TagDataType.Float64)]
        public double ScrollBarVis { get; set; }
    }
}

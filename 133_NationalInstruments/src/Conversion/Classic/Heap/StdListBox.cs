/*
 * Heap record for a list box data display holding its dataspace offset and type index, a scoped
 * label object, list flags, row height and row count, each read from its own heap tag. It declares
 * no conversion overrides, so DataDisplay's behaviour applies unchanged.
 */
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdListBox)]
    public class StdListBox : DataDisplay // there is no std list box in LabVIEW, but these are added by the addition bounds tracker
    {
        #region Properties

        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// The label is a heap-tagged property of its own, read as a scoped object and kept as
        /// BasicObject.
        /// </summary>
        [HeapTagName(HeapTagName.Label)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public BasicObject Label { get; set; }

        [HeapTagName(HeapTagName.ListFlags)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ListFlags { get; set; }

        [HeapTagName(HeapTagName.RowHeight)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short RowHeight { get; set; }

        /// <summary>
        /// Row height and row count are both read as Int16 into short properties.
        /// </summary>
        [HeapTagName(HeapTagName.NumRows)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short NumRows { get; set; }

        #endregion Properties
    }
}

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides conversion from classic Table to the class represented by
    /// Controls.SourceModel.TableControlModel.
    /// </summary>
    [ClassIDAttribute(ClassID.StdTable)]
    public class StdTable : DataDisplay
    {
        /// <summary>
        /// Stores the StdTable DataSpaceOffset. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.DataspaceOffset)]
        [TagDataTypeAttribute(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Stores the StdTable DataSpaceTypeIndex. Used for EVStorage logging.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.DataspaceTypeIndex)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Stores the StdTable DataR. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.IndexPosRow)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int DataR { get; set; }

        /// <summary>
        /// Stores the StdTable DataC. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.IndexPosCol)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int DataC { get; set; }

        /// <summary>
        /// Stores the StdTable LblR.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.LabelPosRow)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int LblR { get; set; }

        /// <summary>
        /// Stores the StdTable LblC.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.LabelPosCol)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int LblC { get; set; }

        /// <summary>
        /// Stores the StdTable Label.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.Label)]
        [TagDataTypeAttribute(TagDataType.ScopedObject)]
        public BasicObject Label { get; set; }

        /// <summary>
        /// Stores the StdTable TblFontMap. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.PMap)]
        [TagDataTypeAttribute(TagDataType.Special4)]
        public int TblFontMap { get; set; }

        /// <summary>
        /// Stores the StdTable MemData. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.Priv)]
        [TagDataTypeAttribute(TagDataType.IgnoredInt32)]
        public int MemData { get; set; }

        /// <summary>
        /// Stores the flags for the TableControlModel, which is transferred in the ControlFlags property.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.MclFlags)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int MclFlags { get; set; }

        /// <summary>
        /// Stores the StdTable TableFlags. Unused in our conversion.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.TableFlags)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int TableFlags { get; set; }

        /// <summary>
        /// Stores the StdTable HeaderImage. Used for logging only.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.HeaderImage)]
        [TagDataTypeAttribute(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClassAttribute(600, typeof(ImageProxy))]

        public ImageProxy HeaderImage { get; set; }
    }
}

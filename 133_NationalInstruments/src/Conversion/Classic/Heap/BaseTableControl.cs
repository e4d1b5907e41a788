/*
 * Describes the heap-tagged state that is shared by table-style data displays. This covers flags,
 * dataspace indices, index and scroll positions, selection and border colours, row and column
 * headers, the active cell and a list of attributes. RowColumnPair is the small scoped object that
 * the active cell is read into, under heap class 907. Attribute entries are built as
 * BaseTableControlAttribute under heap class 905. The attribute list is created with the object
 * and is get-only, so it is never null and is never replaced.
 */
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Holds a row/column pair as two Int32 heap tags, and is used as the type of ActiveCell.
    /// </summary>
    public class RowColumnPair
    {
        /// <summary>
        /// Row is keyed by the default (zero) HeapTagName value rather than by a named tag.
        /// </summary>
        [HeapTagName(default(HeapTagName))]
        [TagDataType(TagDataType.Int32)]
        public int Row { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int32)]
        public int Column { get; set; }
    }

    public abstract class BaseTableControl : DataDisplay
    {
        #region Heap Properties
        /// <summary>
        /// Heap class number under which each AttributeList entry is built; it is kept in one named
        /// constant because the attribute below refers to it.
        /// </summary>
        const int BaseTableControlAttributeHeapClass = 905;

        [HeapTagName(HeapTagName.TableFlags)]
        [TagDataType(TagDataType.Int32)]
        public TableFlags TableFlags { get; set; }

        /// <summary>
        /// Tagged IgnoredInt32, unlike DataspaceTypeIndex below, but it still has ordinary storage.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.IndexPosRow)]
        [TagDataType(TagDataType.Int32)]
        public int IndexPositionRow { get; set; }

        [HeapTagName(HeapTagName.IndexPosCol)]
        [TagDataType(TagDataType.Int32)]
        public int IndexPositionCol { get; set; }

        [HeapTagName(HeapTagName.ScrollPosV)]
        [TagDataType(TagDataType.Int32)]
        public int ScrollPositionV { get; set; }

        [HeapTagName(HeapTagName.ScrollPosH)]
        [TagDataType(TagDataType.Int32)]
        public int ScrollPositionH { get; set; }

        /// <summary>
        /// Colours are read with the DColor tag type into System.Drawing.Color values.
        /// </summary>
        [HeapTagName(HeapTagName.SelectionColor)]
        [TagDataType(TagDataType.DColor)]
        public Color SelectionColor { get; set; }

        [HeapTagName(HeapTagName.BorderColor)]
        [TagDataType(TagDataType.DColor)]
        public Color BorderColor { get; set; }

        [HeapTagName(HeapTagName.RowHeaders)]
        [TagDataType(TagDataType.ArrayOfString)]
        public string[] RowHeaders { get; set; }

        [HeapTagName(HeapTagName.ColHeaders)]
        [TagDataType(TagDataType.ArrayOfString)]
        public string[] ColumnHeaders { get; set; }

        /// <summary>
        /// The active cell is a scoped object with no owner, built as a RowColumnPair under heap
        /// class 907.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveCell)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(907, typeof(RowColumnPair))]
        public RowColumnPair ActiveCell { get; set; }

        /// <summary>
        /// Initialised inline and get-only, so the list exists from construction and only its
        /// contents can change.
        /// </summary>
        [HeapTagName(HeapTagName.AttributeList)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(BaseTableControlAttributeHeapClass, typeof(BaseTableControlAttribute))]
        public List<BaseTableControlAttribute> AttributeList { get; } = new List<BaseTableControlAttribute>();

        #endregion

        protected BaseTableControl()
        {
        }
    }
}

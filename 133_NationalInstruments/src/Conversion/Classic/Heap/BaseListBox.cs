/*
 * Declares the heap-tagged properties of an abstract list-box control, which extends the table
 * control base. The attributes on each property pair it with a heap tag name and a tag data type.
 * Image-valued properties also name heap class 600 with ImageProxy as their context type. Glyphs
 * and Filler accept writes but keep nothing, so they always read as 0. Table is created empty by
 * the constructor and has a private setter, so outside code can only change the contents of that
 * one list.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    public abstract class BaseListBox : BaseTableControl
    {
        [HeapTagName(HeapTagName.ListBoxFlags)]
        [TagDataType(TagDataType.Int32)]
        public ListBoxFlags ListBoxFlags { get; set; }

        [HeapTagName(HeapTagName.FocusRow)]
        [TagDataType(TagDataType.Int32)]
        public int FocusRow { get; set; }

        /// <summary>
        /// The header image is a scoped object with no owner, built as an ImageProxy under heap
        /// class 600, the same context that Table uses.
        /// </summary>
        [HeapTagName(HeapTagName.HeaderImage)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public ImageProxy HeaderImage { get; set; }

        [HeapTagName(HeapTagName.LastSelectedRow)]
        [TagDataType(TagDataType.Int32)]
        public int LastSelectedRow { get; set; }

        [HeapTagName(HeapTagName.LastSelectedColumn)]
        [TagDataType(TagDataType.Int32)]
        public int LastSelectedColumn { get; set; }

        /// <summary>
        /// Glyphs is tagged IgnoredInt32, and its accessors always return 0 and discard whatever
        /// value is assigned.
        /// </summary>
        [HeapTagName(HeapTagName.Glyphs)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int Glyphs
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Filler is tagged FirstType, but like Glyphs it keeps no value: it always reads 0 and
        /// ignores writes.
        /// </summary>
        [HeapTagName(HeapTagName.SnFiller)]
        [TagDataType(TagDataType.FirstType)]
        public int Filler
        {
            get { return 0; }
            set { }
        }

        [HeapTagName(HeapTagName.Table)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public List<ImageProxy> Table { get; private set; }

        protected BaseListBox()
        {
            // Allocating the list here guarantees Table is never null for any derived list box,
            // even before any entries are read.
            Table = new List<ImageProxy>();
        }

        /// <summary>
        /// Item strings are not read by the generic tag handling; the named
        /// ArrayStringsSpecialParser fills them.
        /// </summary>
        [HeapTagName(HeapTagName.BaseListBoxItemStrings)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("ArrayStringsSpecialParser")]
        public string[] ItemStrings { get; set; }

        [HeapTagName(HeapTagName.BaseListBoxItemDoubleClick)]
        [TagDataType(TagDataType.Int32)]
        public int ItemDoubleClick { get; set; }

        [HeapTagName(HeapTagName.BaseListBoxItemColumnHeader)]
        [TagDataType(TagDataType.Int32)]
        public int ItemColumnHeader { get; set; }

        /// <summary>
        /// Typed as object because its value comes from MultipleInt32SpecialParser rather than from
        /// a single Int32 tag.
        /// </summary>
        [HeapTagName(HeapTagName.BaseListBoxItemDragRow)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("MultipleInt32SpecialParser")]
        public object ItemDragRow { get; set; }
    }
}

/*
 * Holds one attribute record for a table-style control cell, and attributes bind each of its
 * properties to a heap tag and a data type.
 */
using System;
 using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Unlike the heap object types beside it, it has no ClassID attribute and no base class.
    /// </summary>
    public class BaseTableControlAttribute
    {
        /// <summary>
        /// Row and column are read as Int32 tag values and give the cell position.
        /// </summary>
        [HeapTagNameAttribute( HeapTagName.CellPosRow )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int CellRow
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.CellPosCol )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int CellColumn
        {
            get;
            set;
        }

        /// <summary>
        /// The font comes in as a raw Int32 tag value, not as a font object.
        /// </summary>
        [HeapTagNameAttribute( HeapTagName.Font )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int FontType
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.Mode )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Both colors use the DColor tag type and land in System.Drawing.Color values.
        /// </summary>
        [HeapTagNameAttribute( HeapTagName.ForeColor )]
        [TagDataTypeAttribute( TagDataType.DColor )]
        public global::System.Drawing.Color ForeColor
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.BackColor )]
        [TagDataTypeAttribute( TagDataType.DColor )]
        public global::System.Drawing.Color BackColor
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.Width )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int Width
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.Height )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// Flags are kept as raw Int32 bits; no individual flag is decoded here.
        /// </summary>
        [HeapTagNameAttribute( HeapTagName.Flags )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int AttributeFlags
        {
            get;
            set;
        }

        [HeapTagNameAttribute( HeapTagName.GlyphIndex )]
        [TagDataTypeAttribute( TagDataType.Int32 )]
        public int ListBoxGlyphIndex
        {
            get;
            set;
        }
    }
}

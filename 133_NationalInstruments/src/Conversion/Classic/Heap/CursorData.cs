/*
 * Holds one graph cursor's stored fields as typed properties, with attributes pairing each
 * property with a heap tag and the data type stored under that tag. The text offset is kept as two
 * doubles, TextOffsetX and TextOffsetY, and TextOffset32 is a Point view over those same two
 * values, so writing either one changes the other. Loc is bound to two heap tags, and WatchPlots
 * uses a raw tag data type number.
 */
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the graph cursor object.
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#308")]
    public class CursorData
    {
        #region Heap Tags
        /// <summary>
        /// C# numbers these names from zero in the order written, so Flags is 0, Location is 11 and
        /// TextOffset32 is 24.
        /// </summary>
        [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#320")]
        private enum CursorDataTags
        {
            Flags,
            Plot,
            Glyph,
            LineStyle,
            LineWidth,
            Color,
            Name,
            X,
            Y,
            Z,
            Index,
            Location,
            Font,
            Mode,
            TextSize,
            TextOffset,
            Active,
            Port,
            XScale,
            YScale,
            WatchPlots,
            TextOffsetX,
            TextOffsetY,
            Location32,
            TextOffset32
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stored as a 32-bit integer and read into the CursorFlags enum, so any bit pattern is
        /// kept, even one with no named flag.
        /// </summary>
        [HeapTagName(0)]
        [TagDataType(TagDataType.Int32)]
        public CursorFlags CursorDataFlags { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int32)]
        public int Plot { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int16)]
        public PointStyle Glyph { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.UInt8)]
        public PlotDataLineStyle LineStyle { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.UInt8)]
        public byte LineWidth { get; set; }

        /// <summary>
        /// Stored under the DColor tag data type and exposed as a System.Drawing.Color.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveXScale)]
        [TagDataType(TagDataType.DColor)]
        public Color Color { get; set; }

        [HeapTagName(HeapTagName.ActiveYScale)]
        [TagDataType(TagDataType.String)]
        public string Name { get; set; }

        [HeapTagName(HeapTagName.AlarmName)]
        [TagDataType(TagDataType.Float64)]
        public double X { get; set; }

        [HeapTagName(HeapTagName.Bary)]
        [TagDataType(TagDataType.Float64)]
        public double Y { get; set; }

        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.Float64)]
        public double Z { get; set; }

        [HeapTagName(HeapTagName.Bindings)]
        [TagDataType(TagDataType.Int32)]
        public int Index { get; set; }

        [HeapTagName(HeapTagName.BorderColor)]
        [TagDataType(TagDataType.UInt32)]
        public uint Font { get; set; }

        [HeapTagName(HeapTagName.BotOrRight)]
        [TagDataType(TagDataType.UInt32)]
        public uint Mode { get; set; }

        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(TagDataType.Point)]
        public Point TextSize { get; set; }

        [HeapTagName(HeapTagName.CallOffset)]
        [TagDataType(TagDataType.FirstType)]
        public bool Active { get; set; }

        [HeapTagName(HeapTagName.CallType)]
        [TagDataType(TagDataType.Int16)]
        public short Port { get; set; }

        [HeapTagName(HeapTagName.Callee)]
        [TagDataType(TagDataType.Int16)]
        public short XScale { get; set; }

        [HeapTagName(HeapTagName.Caller)]
        [TagDataType(TagDataType.Int16)]
        public short YScale { get; set; }

        [HeapTagName(HeapTagName.CaseSelectorDCO)]
        [TagDataType(TagDataType.Float64)]
        public double TextOffsetX { get; set; }

        [HeapTagName(HeapTagName.CboxDataspaceOffset)]
        [TagDataType(TagDataType.Float64)]
        public double TextOffsetY { get; set; }

        /// <summary>
        /// Has no backing field of its own; it reads and writes TextOffsetX and TextOffsetY.
        /// </summary>
        [HeapTagName(HeapTagName.CallByReferenceIcon)]
        [TagDataType(TagDataType.Point)]
        public Point TextOffset32 
        {
            get
            {
                // The int casts drop the fraction toward zero, so stored offsets of 2.7 and -1.5
                // read back as the point (2, -1).
                return new Point((int)TextOffsetX, (int)TextOffsetY);
            }
            set
            {
                // Setting writes whole-number doubles into both fields, which replaces any
                // fractional offset that was read from their own tags.
                TextOffsetX = value.X;
                TextOffsetY = value.Y;
            }
        }

        /// <summary>
        /// The only property here with two HeapTagName attributes, so it is bound to both tags.
        /// </summary>
        [HeapTagName(HeapTagName.BlinkList)]
        [HeapTagName(HeapTagName.CboxTypeDescriptorOffset)]
        [TagDataType(TagDataType.Point)]
        public Point Loc { get; set; }

        /// <summary>
        /// The tag data type is a raw number cast to TagDataType rather than a named member, and
        /// the value is held as an int array.
        /// </summary>
        [HeapTagName(HeapTagName.CallerGlyphBounds)]
        [TagDataType((TagDataType)0x10000069)]
        public int[] WatchPlots { get; set; }


        #endregion
    }
}

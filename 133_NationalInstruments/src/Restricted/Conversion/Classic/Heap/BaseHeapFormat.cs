using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// A copy of the cursor tags that are written to the heap.
    /// $/LabVIEW/trunk/source/panel/heapsaveload.h#320
    ///
    /// The heap form of a cursor legend is as a doubly nested list of cursor mover name and properties consisting of flags, the associated plot and various properties specific to the given flags.
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#320")]
    internal enum CursorDataTags
    {
        /// <summary>
        /// I32 (CursorMoverFlags cursorFlags) -- bit properties
        /// </summary>
        Flags = 0,

        /// <summary>
        /// Ptr "CursorData" refers to the VPoint structure.  plot.X=cpoint->x and plot.Y=cpoint->y.
        /// If "Co-Attach Scale in Legend" and there's a valid plot; these are written out
        /// Void*  (VPoint plot) -- the co-ordinates in the plot grid.
        /// </summary>
        Plot = 1,

        /// <summary>
        /// I16 (DataId glyphId) -- points to an XPen in the standard pen array which defines the front of a cursor
        /// A glyph id of 0 isn't valid, so its assumed to default to circle
        /// </summary>
        Glyph = 2,

        //Designer has lots of added stuff post 8.0....if we read these, and its a 8.0 file the classic VI will not load.  It gets a nasty error.  Invalid types defined.
        //Assume this eliminates lots of properties users asked for, but STR 291590 caused these to be written.
        /// <summary>
        /// I16 (DataId lineId) -- points to an standard pen in the line pen array which defines the line index.....a line index of 0 is assumed to draw no line.....
        /// </summary>
        LineStyle = 3,

        /// <summary>
        /// I16 (WorldDim lineWidth) -- width in world co-ordinates.....a width of zero resolves to 1 pixel
        /// </summary>
        LineWidth = 4,

        /// <summary>
        /// Void* (FwdComplexRectColor lineColor) -- the color of the forground.....
        /// </summary>
        Color = 5,

        /// <summary>
        /// Void* (Str255 name) -- the name of the legend.....this is the text label printed in the legend itself
        /// </summary>
        Name = 6,

        /// <summary>
        /// Void* (SGL x) -- the x-position of the cursor
        /// </summary>
        X = 7,

        /// <summary>
        /// Void* (SGL y) -- the y-position of the cursor
        /// </summary>
        Y = 8,

        /// <summary>
        /// I32 (StkLevel zorder) -- the draw order of the cursor.....as in z-order......
        /// </summary>
        Z = 9,

        /// <summary>
        /// I32 (FiOffset selector) -- the draw order of the cursor in the cursor selection tool......
        /// </summary>
        Index = 10,

        /// <summary>
        /// I16 (Rect32 cRect) -- bounding box of the cursor in display co-ordinates and relative to the graph box....
        /// </summary>
        Loc = 11,

        /// <summary>
        /// Void* (TextFormat textFormat) -- the compound font descriptor for the text in the legend
        /// </summary>
        Font = 12,

        /// <summary>
        /// Void* (Str255 custom) -- a custom mode describes how data is applied to the format string as in '%d' versus '9%.9g'
        /// </summary>
        Mode = 13,

        /// <summary>
        /// I32 (FiOffset size) -- font size relative to the graph...
        /// I32 FixedScaleFactor;
        /// I32 Value when scaled properly alread, OR marked as autoscaled.
        ///
        /// </summary>
        TxSize = 14,

        /// <summary>
        /// I16 (Point txBound) -- legend x,y  offset...float these are not as part of text.....its actually own property.....
        /// I32 Multipled by 100 with same scaling.
        /// </summary>
        TxOffset = 15,

        /// <summary>
        /// I32 (ActiveCursorType state) -- clear |= inactive |= active -- active/inactive.....
        /// </summary>
        Active = 16,

        /// <summary>
        /// I16 (S16 port) -- which y-scale axis the cursor should reference...
        /// </summary>
        Port = 17,

        /// <summary>
        /// I32 ScaleFactor;
        /// I32 IncScale;
        /// </summary>
        XScale = 18,

        /// <summary>
        /// I32 ScaleFactor;
        /// I32 IncScale;
        /// </summary>
        YScale = 19,

        /// <summary>
        /// Bit_Optional, //I32 old-style boolean.  Replaced by CURSOR_FLAGS
        /// </summary>
        WatchPlots = 20,

        /// <summary>
        /// New properties to support Classic Magnetic
        /// </summary>
        TxOffsetX = 21,

        /// <summary>
        /// New properties to support Classic Magnetic
        /// </summary>
        TxOffsetY = 22,

        /// <summary>
        /// I32 StkRect Loc32;  -- Diagram bounding box replacement for Loc
        /// </summary>
        Loc32 = 23, //I32 StkRect Loc32; -- Diagram bounding box replacement for Loc

        /// <summary>
        /// I32* FiPoint TxOffset32; -- Diagram
        /// </summary>
        TxOffset32 = 24,    //I32* FiPoint TxOffset32; -- Diagram
    }

    /// <summary>
    /// This enum lists the subtypes that are written out in the format definition of the digital bus.
    ///
    /// From:
    /// ; format definition of digital bus
    /// (BusTag
    ///     (Handle NestListTag (IsBus I32) (PlotData PlotDataTag))
    ///     ...  ; more keylists for each signal
    /// )
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#366")]
    internal enum DigitalBusOrgTags
    {
        /// <summary>
        /// Name for this bus
        /// </summary>
        Handle,

        /// <summary>
        /// Flag indicating if this a multibit or not.  *This is the only use I ever see for this tag...from any branch, please let me know if you see this tag in use for anything else.
        /// </summary>
        IsBus,

        /// <summary>
        /// Nested list with the properties for a given plot...
        /// </summary>
        PlotData,

        /// <summary>Read by the graph heap parsers; its number is not in the tree (the next free value).</summary>
        ClusterArray,
    }

    /// <summary>
    /// This enum lists the subtypes that are contained in the PlotData nested structure that defines the properties for a given plot.
    /// //This is the newest version of this structure, as it has grown some over the years.
    ///
    /// From:
    /// ; data format definition of plot
    /// (1
    /// (Color I32) (Flags I32) (Interpolation I16) (LineStyle I32) (PointStyle I16)
    /// (FillStyle I32) (Width I16) (PlotFlags I32) (PlotName Str) (Cnt I32)
    /// (Mapped Bit) (PointColor I32) (FillColor I32) (XScale I32 FiArray) (YScale I32 FiArray)
    /// )
    /// X (2 I32*Cnt PExt)
    /// Y (3 Sgl*Cnt PExt)
    /// Z (4 Sgl*Cnt PExt)
    /// Index (5 Sgl*Cnt PExt)
    /// MBits (6 U8 if(MultiBit==true)
    ///
    ///  From plotmgr.c
    /// ;format definition for the digital bus tags is:
    /// ;(BusTag
    /// ;    (Handle NestListTag (IsBus I32) (PlotData PlotDataTag))
    ///     ...  ; more keylists for each signal
    /// ;)
    ///
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#293")]
    internal enum PlotDataTags
    {
        /// <summary>
        /// I32 entry.
        /// </summary>
        Color,

        /// <summary>
        /// PDATA_FLAGS entry.
        /// </summary>
        Flags,

        /// <summary>
        /// I32 entry.
        /// </summary>
        Interpolation,       /* IB links */

        /// <summary>
        /// I32 (LineStyle)entry.
        /// </summary>
        LineStyle,

        /// <summary>
        /// I32 lElt- so really I32 (PointStyle).
        /// </summary>
        PointStyle,

        /// <summary>
        /// Not sure this one has been used for a long time.
        /// </summary>
        FillStyle,

        /// <summary>
        /// w Bounded I32, really I32 (Width).
        /// </summary>
        Width,

        /// <summary>
        /// Bits for displaying chart/plot properties.
        /// </summary>
        PlotFlags,

        /// <summary>
        /// Plot name string, not the node name - really a Str255 which is a byte count followed by bytes, not utf-8.
        /// This is legacy mac Pascal, storing ANSI Latin encoding.
        /// </summary>
        PlotName,

        /// <summary>
        /// I32 (Count).
        /// </summary>
        Cnt,        // How many points are here

        /// <summary>
        /// Bit (Mapped).
        /// </summary>
        Mapped,

        /// <summary>
        /// I32 (PointColor).
        /// </summary>
        PointColor,

        /// <summary>
        /// I32 (FillColor).
        /// </summary>
        FillColor,

        /// <summary>
        /// I32 FiArray (X-Axis scale and offset).
        /// </summary>
        XScale,

        /// <summary>
        /// I32 FiArray (Y-Axis scale and offset).
        /// </summary>
        YScale,

        /// <summary>
        /// ;this only exists if MBits == TRUE.
        /// </summary>
        MBits,

        /// <summary>
        /// ;The following two bytes are meaningless on PPC.
        /// </summary>
        GtoIndex,
        /// <summary>
        /// Unused.
        /// </summary>
        Unused,
        /// <summary>
        /// ; Was FxpWordLength
        /// </summary>
        FxpWordLength,
        /// <summary>
        /// ; Was FxpIntegerLength
        /// </summary>
        FxpIntegerLength,
        /// <summary>
        /// ; Was FxpIsSigned
        /// </summary>
        FxpIsSigned,
        /// <summary>
        /// ; Was FxpFracDigits
        /// </summary>
        FxpFracDigits,
        /// <summary>
        /// ; Was FxpStyle
        /// </summary>
        FxpStyle,

        // ;the old PDATA_SCALE_FACTORS tag was removed in favor of the arrays.
        // MB: PDATA_MBITS contains the keylist that describes the objects in the optional multibit plots
        // ;        (I32) MSB (I32) LSB (I32) Value-Flags
        // ;        ...more keylists for each multibit value
        // ;        both the MSB and LSB are treated as I32 for historical reasons.,

        /// <summary>Read by the graph heap parsers; its number is not in the tree (the next free value).</summary>
        FixPtWordLength,

        // Read by the graph heap parsers; their numbers are not in the tree (the next free values).
        Color2,
        Count,
        FillStyles,
        FixPtFractionDigits,
        FixPtIntLength,
        FixPtIsSigned,
        FixPtStyle,
        Flags2,
        GTOIndex,
        GTOIndex2,
    }

    /// <summary>
    /// The tags of a constant's or control's stored value that DDOOrDCOValueTypeParser reads (the value, and the
    /// scale prefix tag that holds a complex value's imaginary part; a fixed-point value and its overflow flag).
    /// Written new from that parser: the numbers are not in the tree.
    /// </summary>
    internal enum DCOTag
    {
        DataValue,
        ScalePrefix,
        CDTOverflow,
        CDTValue,
    }
}

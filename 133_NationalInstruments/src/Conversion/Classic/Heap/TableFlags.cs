/*
 * Option bits for a table control, each a distinct power of two combined with bitwise OR; None
 * means no options set.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/panel/LabVIEW/tablePrivate.h")]
    public enum TableFlags : int
    {
        None = 0,
        /// <summary>
        /// Bit value 1 has no name, so the named options start at 2.
        /// </summary>
        EditHeadersAtRuntime = 2,
        EditColumnWidthWithOpTool = 4,
        Multiline = 8,
        NoHorizontalLines = 16,
        NoVerticalLines = 32,
        AllColumnsHaveGlyphs = 64,
        NoEmptyGlyphSpace = 128,
        AutoShowVerticalScrollBar = 256,
        AutoSizeRowsToTextHeight = 512,
        SmoothScroll = 1024,
        SpecialScrollStyle = 2048,
        AutoShowHorizontalScrollBar = 4096,
        HasDefaultHeight = 8192,
        HasDefaultWidth = 16384,
    }
}

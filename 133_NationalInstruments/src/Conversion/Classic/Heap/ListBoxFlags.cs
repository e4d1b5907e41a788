/*
 * List box options are bit flags that combine with bitwise OR; for example, NonemptySelection plus
 * AllowDrag gives 9.
 */
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/listboxNew.h")]
  [Flags]
  public enum ListBoxFlags
  {
    None = 0,
    NonemptySelection = 1,
    MultipleSelection = 2,
    /// <summary>
    /// Value 4 has no member, so AllowDrag is bit three.
    /// </summary>
    AllowDrag = 8,
    MatchKeyboardCaseSensitive = 16,
    MatchKeyboardCaseInsensitive = 32,
    TrackNoMoveMask = 64,
    MulticolumnListBox = 128,
    CellSelect = 256,
    UseAttributeIndent = 512,
    Use16Height = 1024,
    /// <summary>
    /// Bit eleven, 2048, has no member here.
    /// </summary>
    DrawGlyphs = 4096,
    ArrayData = 8192,
    AllowDrop = 16384,
    UseIcons = 32768,
    CanEditCells = 65536,
    HighlightWholeRow = 1048576, // 0x0000000_00100000
  }
}

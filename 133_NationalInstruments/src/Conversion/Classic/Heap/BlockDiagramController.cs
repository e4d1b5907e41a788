using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Drawing;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Base class for block diagram terminals (such as controls and LEDs)
  /// </summary>
  public abstract class BlockDiagramController : DataController, IPositionedObject
  {
    /// <summary>
    /// Represents the relative position/width/height of the terminal icon relative to the instrument description (UI)
    /// </summary>
    [HeapTagName(HeapTagName.TerminalBounds)]
    [TagDataType(TagDataType.Rectangle)]
    public Rectangle TerminalBounds { get; set; }

    /// <summary>
    /// Bounds come straight from TerminalBounds, relative to the front panel, not diagram
    /// coordinates.
    /// </summary>
    public Rectangle Bounds
    {
      get { return this.TerminalBounds; }
    }

    /// <summary>
    /// Represents the relative position offset from the top/left (Origin) of the TerminalBounds.
    /// </summary>
    [HeapTagName(HeapTagName.TerminalHotPoint)]
    [TagDataType(TagDataType.Point)]
    public Point TerminalHotPoint { get; set; }

    /// <summary>
    /// Index into TermBMPs heap
    /// </summary>
    [HeapTagName(HeapTagName.TermBMPs)]
    [TagDataType(TagDataType.Int32)]
    [ClassicSource("//labview/branches/2013/dev/source/include/LabVIEW/lvimages.h#4", FirstLine = 15, LastLine = 20)]
    public int TerminalBitmapIndex { get; set; }
  }
}

namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#632")]
  public enum PlotDataLineStyle
  {
    /// <summary>
    /// The members after Solid count up implicitly to 4, so the order must be kept.
    /// </summary>
    Solid = 0,
    Dash,
    Dot,
    DashDot,
    DashDotDotDash,
    // named by the cursor converter (a cursor drawn without a line); number not in the tree
    None,
  }

}

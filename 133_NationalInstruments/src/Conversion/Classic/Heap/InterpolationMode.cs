/*
 * Enumerates interpolation modes, with implicit values from None as zero to VerticalMiddle as
 * five.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#632")]
  public enum InterpolationMode
  {
    None,
    Step,
    Line,
    InvertedStep,
    HorizontalMiddle,
    VerticalMiddle
  }
}

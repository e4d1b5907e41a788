/*
 * Each label style has an explicit value from zero to six, with PlotNoLabel as zero.
 */
using System;
namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#177")]
  public enum LabelStyle
  {
    PlotNoLabel = 0,
    Binary = 1,
    Octal = 2,
    Hex = 3,
    Decimal = 4,
    UDecimal = 5,
    FixedPointDecimal = 6
  }
}

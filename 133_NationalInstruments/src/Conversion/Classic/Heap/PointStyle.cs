/*
 * Point marker styles have explicit values: None is zero, one to three have no member, and the
 * rest run from four to nineteen.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#635")]
  public enum PointStyle
  {
    None = 0,
    HollowCircle = 4,
    FilledCircle = 5,
    DonutCircle = 6,
    DottedCircle = 7,
    HollowBigBox = 8,
    FilledBigBox = 9,
    DonutBigBox = 10,
    DottedBigBox = 11,
    SmallFilledBox = 12,
    Dot = 13,
    BigCross = 14,
    SmallCross = 15,
    BigX = 16,
    SmallX = 17,
    BigDonutDiamond = 18,
    SmallDonutBox = 19
  }
}

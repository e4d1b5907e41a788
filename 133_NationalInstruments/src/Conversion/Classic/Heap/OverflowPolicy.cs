/*
 * Overflow handling modes have explicit values: ShouldNotOverflow is zero, Wrap is one and
 * Saturate is two.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Overflow policy
  /// </summary>
  [ClassicSource("//labview/components/FixedPoint/trunk/14.0/source/FXP.h#2", Symbol = "FXP::OverflowMode")]
  public enum OverflowPolicy
  {
    ShouldNotOverflow = 0,

    Wrap = 1,

    Saturate = 2
  }
}

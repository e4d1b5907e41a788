/*
 * Five override choices, numbered implicitly from Never at zero to UseLSBIfNeeded at four.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Override policy
  /// </summary>
  public enum OverridePolicy
  {
    Never,
    AlwaysUseSpecified,
    UseSpecifiedIfNeeded,
    UseMSBIfNeeded,
    UseLSBIfNeeded
  }
}

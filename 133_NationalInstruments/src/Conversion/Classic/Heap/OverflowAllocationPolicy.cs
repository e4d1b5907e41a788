/*
 * Explicit values run from zero to two; IfAllocatedUpstream is zero, so it is the default value of
 * this enum.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Overflow allocation policy
  /// </summary>
  [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/OverridableParm.h#1", Symbol = "OverridableParm::AllocOvMode")]
  public enum OverflowAllocationPolicy
  {
    IfAllocatedUpstream = 0,
    Always = 1,
    Never = 2
  }
}

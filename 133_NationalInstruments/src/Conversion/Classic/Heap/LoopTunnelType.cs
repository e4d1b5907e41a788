/*
 * Loop tunnel kinds have fixed values from zero to two, with LastValue as zero.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2013/dev/source/include/LabVIEW/LpTun.h#2", Symbol = "TunnelType")]
  public enum LoopTunnelType
  {
    LastValue = 0,
    Indexing = 1,
    Concatenating = 2
  }
}

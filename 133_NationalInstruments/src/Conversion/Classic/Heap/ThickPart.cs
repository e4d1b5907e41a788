/*
 * Which parts are thick: Both is 3, the same as Low (1) and High (2) combined.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#198")]
    public enum ThickPart : int
    {
        None = 0,
        Low = 1,
        High = 2,
        Both = 3,
    }
}

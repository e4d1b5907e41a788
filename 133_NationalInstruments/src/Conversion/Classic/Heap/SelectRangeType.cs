/*
 * Kinds of selector range, stored as int codes that are not contiguous.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSourceAttribute("//labview/branches/2010/dev/source/include/LabVIEW/selector.h#6", FirstLine = 24, LastLine = 24)]
    public enum SelectRangeType : int
    {
        NoRange = 0,
        Range = 1,
        /// <summary>
        /// No member has code 2.
        /// </summary>
        Infinity = 3,
        Default = 4,
    }
}

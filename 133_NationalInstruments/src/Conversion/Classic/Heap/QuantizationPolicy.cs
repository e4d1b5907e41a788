/*
 * Lists the quantization modes a fixed-point value can use, stored as int codes 0 through 6.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSourceAttribute("//labview/components/FixedPoint/trunk/14.0/source/FXP.h#2", Symbol = "FXP::QuantizationMode")]
    public enum QuantizationPolicy : int
    {
        /// <summary>
        /// Code zero selects no quantization at all.
        /// </summary>
        ShouldNotQuantize = 0,
        Truncate = 1,
        RoundToNearest = 2,
        ConvergentRounding = 3,
        RoundTowardZero = 4,
        RoundTowardNegativeInfinity = 5,
        RoundTowardPositiveInfinity = 6,
    }
}

/*
 * Flag bits describing signal states; several names alias the same value, so distinct meanings
 * share bits.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    public enum SignalStates : int
    {
        /// <summary>
        /// Unknown and UnwiredSink both equal zero, so converting 0 to text may give either name.
        /// </summary>
        Unknown = 0,
        UnwiredSink = 0,
        Source = 1,
        ConvertSign = 1,
        Sink = 2,
        FakeTypeConvertMask = 2,
        /// <summary>
        /// Conflict and UnwiredSource equal 3, the union of the Source and Sink bits, so testing
        /// either of those bits is true for them.
        /// </summary>
        Conflict = 3,
        UnwiredSource = 3,
        Cycle = 4,
        IgnoreConstant = 4,
        Unused1 = 4,
        LooseEnds = 8,
        ConvertLength = 8,
        NonDirectional = 8,
        Convert = 16,
        Constant = 32,
        Unused2 = 32,
        Class = 64,
        Enum = 128,
        Type = 256,
        Dimensionality = 512,
        Scalar = 1024,
        Unit = 2048,
        Element = 4096,
        Function = 8192,
        Refnum = 16384,
        Name = 32768,
    }
}

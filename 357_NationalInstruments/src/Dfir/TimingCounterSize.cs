/*
 * Width of a timing counter: eight, sixteen or thirty-two bits.
 */
namespace NationalInstruments.Dfir
{
    public enum TimingCounterSize
    {
        EightBit = 0,
        SixteenBit = 1,
        ThirtyTwoBit = 2,
    }
}
